// The Unity host's part: builds the scene, then takes commands (see README.md).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Every Frame call below steps by this 1/60 s, so "wait" turns seconds into seconds * 60 frames.
const float frame = 1 / 60f;
// Bubble and RedBubble are made without Host.Put, so they stay out of the scene: they get no Start
// or Update, "list" doesn't show them, and they serve only as the objects handed to the stick and
// the spawner.
var bubble = new GameObject("Bubble");
bubble.AddComponent<BubbleScript>();
var redBubble = new GameObject("RedBubble");
redBubble.AddComponent<redBubbleScript>();
Camera.main = Host.Put("Main Camera", new Vector3(0, 0, -10)).AddComponent<Camera>();
Host.Put("Stick").AddComponent<StickScript>().bubble = bubble;
Host.Put("RedSpawn").AddComponent<RedSpawn>().redbubble = redBubble;
// One frame before reading commands runs every Start.
Host.Frame(frame);

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // The scene object at the index given by the second word, or null when that word is missing,
    // isn't a number or is out of range; for example "click 2" with three objects picks scene[2].
    var target = words.Length > 1 && int.TryParse(words[1], out var n) && n >= 0 && n < Host.scene.Count ? Host.scene[n] : null;
    switch (words.FirstOrDefault())
    {
        case "wait" when words.Length == 2 && float.TryParse(words[1], out var seconds):
            // Partial frames round up: "wait 0.5" runs 30 frames, and "wait 0.51" runs 31 because
            // 30.6 is not reached until i = 31.
            for (var i = 0; i < seconds * 60; i++) Host.Frame(frame);
            break;
        case "list":
            foreach (var obj in Host.scene)
                Console.WriteLine($"{Host.scene.IndexOf(obj)} {obj.name} at {obj.transform.position} scale {obj.transform.localScale}");
            break;
        case "click" when target != null:
            Host.Send(target, "OnMouseDown");
            Host.Send(target, "OnMouseUp");
            break;
        case "drag" when target != null && words.Length == 4 && float.TryParse(words[2], out var x) && float.TryParse(words[3], out var y):
            Host.Send(target, "OnMouseEnter");
            Host.Send(target, "OnMouseDown");
            // The mouse moves while the target is pressed and hovered, and one frame lets its
            // Update see the new position before the release.
            Input.mousePosition = new Vector3(x, y, 0);
            Host.Frame(frame);
            Host.Send(target, "OnMouseUp");
            Host.Send(target, "OnMouseExit");
            break;
        case "touch" when target != null:
            // The collider is blank, so a handler can't tell what touched it.
            Host.Send(target, "OnTriggerEnter2D", new Collider2D());
            break;
        default:
            // Unknown words, empty lines and commands whose guard fails, such as a bad number or
            // an index out of range, all end up here.
            Console.WriteLine("commands: wait SECONDS | list | click N | drag N X Y | touch N");
            break;
    }
}
