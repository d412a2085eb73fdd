using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that no two tests share the scene at once.
public class ScriptTests
{
    /// <summary>
    /// Runs the game scripts through the Host stub and checks what they do, frame by frame. Each
    /// test puts objects into Host.scene, moves time on with Host.Frame or fires handlers with
    /// Host.Send, and then checks positions, scales, clone counts and a private counter. Clones are
    /// found by the "(Clone)" suffix that Instantiate adds to their names. Every test starts from
    /// an empty scene, which the constructor sets up.
    /// </summary>
    public ScriptTests() => Host.scene.Clear();

    static GameObject[] Clones() => Host.scene.Where(obj => obj.name.EndsWith("(Clone)")).ToArray();

    [Theory]
    [InlineData(typeof(BubbleScript))]
    [InlineData(typeof(redBubbleScript))]
    public void BubbleFloatsOnItsEllipseAndPops(Type script)
    {
        var bubble = Host.Put("Bubble", new Vector3(1, 2, 3));
        // dynamic lets the same body read a, b, minSize and maxSize from either script type.
        dynamic settings = bubble.AddComponent(script);
        for (var i = 0; i < 20; i++)
        {
            var last = bubble.transform.position;
            Host.Frame(0.1f);
            var at = bubble.transform.position;
            // Dividing each offset from the start point (1, 2) by its semi-axis should land on the
            // unit circle: for example, with a = 2, x = 3 gives dx = 1, so dy must be 0.
            float dx = (at.x - 1) / settings.a, dy = (at.y - 2) / settings.b;
            Assert.NotEqual(last, at);
            Assert.Equal(1, dx * dx + dy * dy, 3);
            Assert.Equal(3, at.z);
        }
        Assert.InRange(bubble.transform.localScale.x, settings.minSize, settings.maxSize);
        Host.Send(bubble, "OnMouseDown");
        Assert.DoesNotContain(bubble, Host.scene);
    }

    [Fact]
    public void SpawnerRainsRedBubblesThatReportTheirDestruction()
    {
        var prefab = new GameObject("RedBubble");
        var settings = prefab.AddComponent<redBubbleScript>();
        // Zero semi-axes keep each clone at its spawn point, so the area check below holds.
        settings.a = settings.b = 0;
        var spawner = Host.Put("RedSpawn").AddComponent<RedSpawn>();
        spawner.redbubble = prefab;
        for (var i = 0; i < 5; i++)
        {
            Host.Frame(spawner.spawnInterval / 2);
            // The steps are half an interval long: one clone comes in the first frame and one more
            // every two frames, giving 1, 1, 2, 2, 3.
            Assert.Equal(1 + i / 2, Clones().Length);
        }
        Assert.All(Clones(), clone =>
        {
            var at = clone.transform.position;
            Assert.True(Math.Abs(at.x) <= spawner.areaSize.x / 2 && at.y >= 7 && at.y <= 15);
            Assert.Same(spawner, clone.components.OfType<ObjectDestructorScript>().Single().manager);
        });

        // spawnedCount is private, so it is read through reflection.
        var count = typeof(RedSpawn).GetField("spawnedCount", BindingFlags.Instance | BindingFlags.NonPublic);
        var before = (int)count.GetValue(spawner);
        Host.Send(Clones()[0], "OnMouseDown");
        Assert.Equal(before - 1, count.GetValue(spawner));
        for (var i = 0; i < 20; i++) Host.Frame(spawner.spawnInterval);
        Assert.Equal(spawner.numberOfObjects, Clones().Length);
    }

    [Fact]
    public void StickFollowsTheMouseOnlyWhilePressedOverIt()
    {
        Camera.main = Host.Put("Main Camera", new Vector3(1, 1, -10)).AddComponent<Camera>();
        var stick = Host.Put("Stick", new Vector3(0, 0, 2));
        stick.AddComponent<StickScript>();
        Host.Send(stick, "OnMouseEnter");
        Host.Send(stick, "OnMouseDown");
        // On the 800 x 600 screen with size 5 and the camera at (1, 1): x = 1 + 300 * 10 / 600 =
        // 6, y = 1 + 150 * 10 / 600 = 3.5, and z keeps the stick's own 2.
        Input.mousePosition = new Vector3(700, 450, 0);
        Host.Frame(0.1f);
        Assert.Equal(new Vector3(6, 3.5f, 2), stick.transform.position);

        Host.Send(stick, "OnMouseUp");
        Input.mousePosition = new Vector3(100, 100, 0);
        Host.Frame(0.1f);
        Host.Send(stick, "OnMouseDown");
        // Pressing and then leaving before the frame must not move the stick either, so it follows
        // only while it is both pressed and hovered.
        Host.Send(stick, "OnMouseExit");
        Host.Frame(0.1f);
        Assert.Equal(new Vector3(6, 3.5f, 2), stick.transform.position);
    }

    [Fact]
    public void StickBlowsItsBubblesWhenTouched()
    {
        var stick = Host.Put("Stick", new Vector3(1, 2, 0)).AddComponent<StickScript>();
        stick.bubble = new GameObject("Bubble");
        var settings = stick.bubble.AddComponent<BubbleScript>();
        settings.a = settings.b = 0;
        Host.Send(stick.gameObject, "OnTriggerEnter2D", new Collider2D());
        for (var i = 1; i <= 5; i++)
        {
            Host.Frame(stick.delay);
            // Each delay should add one clone at the stick's position, up to numberOfObjects.
            Assert.Equal(Math.Min(i, stick.numberOfObjects), Clones().Length);
            Assert.All(Clones(), clone => Assert.Equal(stick.transform.position, clone.transform.position));
        }
    }
}
