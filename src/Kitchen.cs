// The host's part that Unity plays for these scripts: it builds the kitchen scene in code, as its
// Inspector sets it up, takes typed lines as what the player says and runs the engine's frames in real time.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Windows.Speech;

public static class Kitchen
{
    /// <summary>
    /// Each scene object's state as last printed, whether it was active and which animator triggers
    /// it had, so each print shows only what differs; an entry leaves when its object leaves the
    /// scene.
    /// </summary>
    static Dictionary<GameObject, (bool on, string[] triggers)> shown = new Dictionary<GameObject, (bool, string[])>();

    public static void Main()
    {
        Load();
        var said = new BlockingCollection<string>();
        new Thread(() =>
        {
            // Reading blocks, so it runs on its own background thread and the frame loop never
            // waits for input; at end of input the queue is marked complete.
            for (string line; (line = Console.ReadLine()) != null;) said.Add(line);
            said.CompleteAdding();
        }) { IsBackground = true }.Start();

        // One phrase a frame, heard after a frame: the listener has started, after a reset too.
        var clock = Stopwatch.StartNew();
        while (!Engine.quit)
        {
            // Sleeping 33 ms gives about 30 frames a second; the stopwatch measures the real time
            // since its last restart, sleep and printing included, and that becomes the frame's
            // delta.
            Thread.Sleep(33);
            Engine.Frame((float)clock.Elapsed.TotalSeconds);
            clock.Restart();
            PrintChanges();
            // IsCompleted turns true only after end of input and once every queued line has been
            // taken, so lines typed ahead are still heard, one a frame, before the loop ends.
            if (said.IsCompleted) break;
            if (said.TryTake(out var line)) KeywordRecognizer.Hear(line);
        }
    }

    public static void Load()
    {
        // LoadScene looks the builder up by this name, so it must be registered first; a second
        // Load replaces the entry and builds the same kitchen again.
        SceneManager.Register("Kitchen", Build);
        SceneManager.LoadScene("Kitchen");
    }

    // The pans, the egg spawn point and the puddles' spots are at the origin; dishes appear away from them.
    static void Build()
    {
        var listener = new GameObject("Listener").AddComponent<ListenerForU>();
        // Items made at the spawner, 4 from the origin, lie beyond the 1.5 (pan radius 1 plus item
        // radius 0.5) at which they would touch a pan.
        listener.transform.position = new Vector3(2, 0, 0);
        new GameObject("Food Spawner") { tag = "FoodSpawner" }.transform.position = new Vector3(4, 0, 0);
        new GameObject("Oil Spot") { tag = "Oil" };
        new GameObject("Milk Spot") { tag = "Milk" };
        new GameObject("Main Camera").AddComponent<PixelateImageScript>().effectMaterial = new Material();

        listener.eggSpawnPoint = new GameObject("Egg Spawn Point").transform;
        listener.musicPlayer = new GameObject("Music Player");
        // Hints, the boiling pan and the four done marks start inactive: until turned on they get
        // no messages, take no part in contacts and are skipped by tag and type searches.
        listener.hits = Off(new GameObject("Hints"));
        listener.fryingPan = Body(new GameObject("Frying Pan"), "Cooker", 1);
        listener.boilingPan = Off(Body(new GameObject("Boiling Pan"), "Boiling", 1));
        listener.fryPanAnim = listener.fryingPan.AddComponent<Animator>();
        listener.boilPanAnim = listener.boilingPan.AddComponent<Animator>();
        listener.scrambledAnim = new GameObject("Scrambled Egg Recipe").AddComponent<Animator>();
        listener.boiledAnim = new GameObject("Boiled Egg Recipe").AddComponent<Animator>();
        listener.omletteAnim = new GameObject("Omelette Recipe").AddComponent<Animator>();
        listener.friedAnim = new GameObject("Fried Egg Recipe").AddComponent<Animator>();
        listener.scramDone = Off(new GameObject("Scrambled Egg Done"));
        listener.boilDone = Off(new GameObject("Boiled Egg Done"));
        listener.omeleDone = Off(new GameObject("Omelette Done"));
        listener.friedDone = Off(new GameObject("Fried Egg Done"));

        listener.egg = Item("Egg", "UnbrokenEgg");
        var timer = listener.egg.AddComponent<CookingTimer>();
        // self points at the prefab, so Instantiate repoints it at each copy; boiledFood points at
        // another prefab and stays shared by every copy.
        timer.self = listener.egg;
        timer.boiledFood = Item("Boiled Egg", "Untagged");

        listener.brokeEgg = Item("Broken Egg", "BrokenEgg");
        var cooker = listener.brokeEgg.AddComponent<BrokenEggCooker>();
        cooker.self = listener.brokeEgg;
        cooker.cookedFood = Item("Scrambled Egg", "Untagged");
        cooker.boiledFood = Item("Fried Egg", "Untagged");
        cooker.ommyFood = Item("Omelette", "Untagged");

        var pour = Body(GameObject.Prefab("Milk Pour"), "Untagged", 0.5f);
        pour.AddComponent<MilkParticleTouchSurface>().milkTrigger = Body(GameObject.Prefab("Milk Puddle"), "Milk", 0.5f);
        listener.milk = GameObject.Prefab("Milk Carton");
        listener.milk.AddComponent<Milk>().liquid = pour;
        listener.oil = Body(GameObject.Prefab("Oil"), "Untagged", 0.5f);
        listener.oil.AddComponent<OilParticleTouch>().oilTrigger = Body(GameObject.Prefab("Oil Puddle"), "Oil", 0.5f);
        listener.cheese = GameObject.Prefab("Cheese");
        // Radius 3 lets the sweeper reach any 0.5-radius item whose centre is under 3.5 away.
        listener.destroyEverything = Body(GameObject.Prefab("Sweeper"), "BleepBloop", 3);
    }

    /// <summary>
    /// Sets the tag and adds the collider that puts the object into contacts while it is live;
    /// returning the object lets calls nest, as in Off(Body(...)).
    /// </summary>
    static GameObject Body(GameObject obj, string tag, float radius)
    {
        obj.tag = tag;
        obj.AddComponent<SphereCollider>().radius = radius;
        return obj;
    }

    static GameObject Off(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }

    // A prefab that the sweeper clears away.
    static GameObject Item(string name, string tag)
    {
        var item = Body(GameObject.Prefab(name), tag, 0.5f);
        item.AddComponent<DestroyObjects>();
        return item;
    }

    // What came or went, what was turned on or off and which animator triggers were set since the last print.
    static void PrintChanges()
    {
        // ToList runs Except to the end first, since the loop removes keys from shown while Except
        // would still be reading them.
        foreach (var gone in shown.Keys.Except(Engine.objects).ToList())
        {
            Console.WriteLine("- " + gone.name);
            shown.Remove(gone);
        }
        foreach (var obj in Engine.objects)
        {
            // ToArray takes a copy, since the animator's set keeps changing; keeping the set
            // itself would make later triggers look already printed.
            var triggers = obj.GetComponent<Animator>()?.triggers.ToArray() ?? new string[0];
            if (!shown.TryGetValue(obj, out var was)) Console.WriteLine("+ " + obj.name + (obj.activeSelf ? "" : " (off)"));
            else if (was.on != obj.activeSelf) Console.WriteLine(obj.name + (obj.activeSelf ? " on" : " off"));
            // For a new object, was is the default tuple with null triggers, so all its triggers
            // print; a trigger reset and set again between prints shows nothing.
            foreach (var trigger in triggers.Except(was.triggers ?? new string[0])) Console.WriteLine(obj.name + ": " + trigger);
            shown[obj] = (obj.activeSelf, triggers);
        }
    }
}
