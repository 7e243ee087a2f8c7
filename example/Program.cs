// The host's part of the potion game: builds the room as its Unity scene would, then plays the player's
// mouse actions, one a line from standard input: "<object> <message>", "wait <seconds>" or "rightclick".
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Builds the scene once, then passes each line of standard input to Room.Act until the input ends.
// Every recognised action, even one that threw, is followed by one engine frame, so scripts get
// Start, Update and their due coroutines between actions. Build first clears the engine's shared
// scene, so it can be called again for a fresh room, as the tests do.
Room.Build();
for (string line; (line = Console.ReadLine()) != null;) Room.Act(line);

public static class Room
{
    public static void Build()
    {
        Engine.Clear();
        var board = new GameObject("Board").AddComponent<BoardManager>();
        foreach (var name in new[] { "Tentacle", "Eye" })
        {
            // Kept out of the scene, so GameObject.Find in Act reaches the jar of the same name,
            // not this template.
            var item = new GameObject(name, asset: true);
            item.AddComponent<SpriteRenderer>();
            Blank(item.AddComponent<ItemManager>()).itemName = name;
            var jar = new GameObject(name).AddComponent<SpawnItem>();
            jar.item = item;
            jar.checkIfMouseEnterred = board;
        }
        foreach (var (name, property) in new[] { ("Knife", "Diced"), ("Mortar", "Crushed") })
        {
            var tool = new GameObject(name).AddComponent<AffectItemsInBoard>();
            tool.boardManager = board;
            tool.property = property;
        }
        var cauldron = new GameObject("Cauldron").AddComponent<CauldronScript>();
        cauldron.boardManager = board;
        cauldron.neutralObject = new GameObject("Neutral");
        // As assets these get no frames or messages of their own.
        cauldron.simmeringObject = new GameObject("Simmering", asset: true);
        cauldron.boilingObject = new GameObject("Boiling", asset: true);
        var flask = Blank(new GameObject("Flask").AddComponent<FlaskScript>());
        flask.boardManager = board;
        flask.flaskEnvironment = new GameObject("Potion");
        flask.flaskEnvironment.AddComponent<SpriteRenderer>();
        flask.scroll = new GameObject("Scroll");
        flask.scroll.AddComponent<LineRenderer>();
        var lines = flask.scroll.AddComponent<LineManager>();
        lines.text = new GameObject("Customer").AddComponent<Text>();
        lines.flask = flask.gameObject;
        lines.flaskVisual = flask.flaskEnvironment;
        lines.success = Hidden("Success");
        lines.failed = Hidden("Failed");
        lines.blocker = Hidden("Blocker");
        // Six squares on a grid two wide: id 3 sits at (1, 1) and id 5 at (1, 2).
        for (int id = 0; id < 6; id++)
        {
            var square = new GameObject("Square" + id).AddComponent<LineDrawer>();
            // Children of the scroll, so while it is hidden they are inactive in the hierarchy and
            // Act cannot find them.
            square.transform.parent = flask.scroll.transform;
            square.transform.position = new Vector3(id % 2, id / 2);
            square.lineManager = lines;
            square.id = id;
        }
        flask.scroll.SetActive(false);
        Engine.Frame();
    }

    public static void Act(string line)
    {
        try
        {
            switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // Runs frames of 0.02 seconds until their sum reaches the time, so "wait 1" is
                // about 50 frames; a time that does not parse falls through to the later cases.
                case ["wait", var text] when float.TryParse(text, CultureInfo.InvariantCulture, out var seconds):
                    for (float time = 0; time < seconds; time += Engine.deltaTime) Engine.Frame();
                    break;
                case ["rightclick"]:
                    // Read by GetMouseButtonDown(1) during the frame at the end of Act, which then
                    // resets it, so the click lasts that one frame.
                    Input.buttonDown = 1;
                    break;
                case [var name, var message] when GameObject.Find(name) is { } target:
                    target.SendMessage(message);
                    break;
                default:
                    Console.WriteLine("Can't act on: " + line);
                    // Returns before the frame, so an unknown line advances no time.
                    return;
            }
        }
        catch (Exception e)
        {
            // An exception from a script, or a message with no receiver, is printed instead of
            // ending the run.
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
        Engine.Frame();
    }

    // Blank placeholder sprites, named after the fields that hold them.
    static T Blank<T>(T script)
    {
        // Only public Sprite fields of T are filled, so a field named purple prints as "shows
        // purple" once a renderer is given it.
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Sprite))) field.SetValue(script, new Sprite { name = field.Name });
        return script;
    }

    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        // Prints "<name> hidden" now; showing it later prints "<name> shown", which the tests look
        // for.
        hidden.SetActive(false);
        return hidden;
    }
}
