/*
 * Drives the kitchen by voice. Start maps every spoken phrase to a handler, hands all phrases to a
 * KeywordRecognizer and starts it, and each recognized phrase runs its handler. Handlers spawn or
 * swap eggs and ingredients, show or hide recipe cards and pans, fire pan animation triggers,
 * toggle music and hints, reload the scene or quit. The cooking scripts set the public made flags
 * here, and Update turns each set flag into its visible done marker.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Windows.Speech;
using UnityEngine.SceneManagement;

public class ListenerForU : MonoBehaviour {

    KeywordRecognizer keywordRecognizer;
    /// <summary>
    /// Each key is a phrase exactly as it must be spoken, and the same keys are the recognizer's
    /// whole vocabulary.
    /// </summary>
    Dictionary<string, System.Action> actions = new Dictionary<string, System.Action>();

    public Transform eggSpawnPoint;
    public GameObject musicPlayer;
    public GameObject egg, brokeEgg, destroyEverything, hits;
    public GameObject fryingPan, boilingPan, milk, cheese, oil;
    public Animator fryPanAnim, boilPanAnim, scrambledAnim, boiledAnim, omletteAnim, friedAnim;
    public bool madeScram, madeBoiled, madeOmelette, madeFried;
    public GameObject scramDone, boilDone, omeleDone, friedDone;


    // Use this for initialization
    void Start () {

        // Many phrases share one handler as synonyms. Dictionary.Add throws on a repeated key, so
        // each phrase may be registered only once.
        actions.Add("hints", HintBox);
        actions.Add("command", HintBox);
        actions.Add("commands", HintBox);
        actions.Add("action", HintBox);
        actions.Add("actions", HintBox);
        actions.Add("hide hint", HideHintBox);
        actions.Add("hide hints", HideHintBox);
        actions.Add("hide command", HideHintBox);
        actions.Add("hide commands", HideHintBox);
        actions.Add("hide action", HideHintBox);
        actions.Add("hide actions", HideHintBox);



		actions.Add("quit", Quit);
		actions.Add("quit game", Quit);
		actions.Add("leave game", Quit);

		actions.Add("reset", ResetLevel);
		actions.Add("reload", ResetLevel);
		actions.Add("start again", ResetLevel);
		actions.Add("redo", ResetLevel);

		actions.Add("pause music", StopMusic);
		actions.Add("stop music", StopMusic);
		actions.Add("music off", StopMusic);


		actions.Add("resume music", PlayMusic);
		actions.Add("play music", PlayMusic);
		actions.Add("music on", PlayMusic);

		// The numbered variants run the single break step that many times. For example, "crack
		// three eggs" converts up to three unbroken eggs.
		actions.Add("smash egg", BreakEgg);
		actions.Add("break egg", BreakEgg);
		actions.Add("break two eggs", BreakEgg2);
		actions.Add("break three eggs", BreakEgg3);
		actions.Add("break four eggs", BreakEgg4);
		actions.Add("break five eggs", BreakEgg5);

		actions.Add("destroy egg", BreakEgg);
		actions.Add("crack egg", BreakEgg);
		actions.Add("crack two eggs", BreakEgg2);
		actions.Add("crack three eggs", BreakEgg3);
		actions.Add("crack four eggs", BreakEgg4);
		actions.Add("crack five eggs", BreakEgg5);



		actions.Add("add egg", BuildEgg);
		actions.Add("add two eggs", BuildEgg2);
		actions.Add("add three eggs", BuildEgg3);
		actions.Add("add four eggs", BuildEgg4);
		actions.Add("add five eggs", BuildEgg5);

		actions.Add("spawn egg", BuildEgg);
		actions.Add("spawn two eggs", BuildEgg2);
		actions.Add("spawn three eggs", BuildEgg3);
		actions.Add("spawn four eggs", BuildEgg4);
		actions.Add("spawn five eggs", BuildEgg5);

		actions.Add("create egg", BuildEgg);
		actions.Add("create two eggs", BuildEgg2);
		actions.Add("create three eggs", BuildEgg3);
		actions.Add("create four eggs", BuildEgg4);
		actions.Add("create five eggs", BuildEgg5);

		// Bare counts such as "egg" or "two eggs" spawn whole eggs, the same as "add egg".
		actions.Add("egg", BuildEgg);
		actions.Add("two eggs", BuildEgg2);
		actions.Add("three eggs", BuildEgg3);
		actions.Add("four eggs", BuildEgg4);
		actions.Add("five eggs", BuildEgg5);

		actions.Add("build egg", BuildEgg);
		actions.Add("repair egg", BuildEgg);




		actions.Add("get frying pan", FryingPanUse);
		actions.Add("frying pan", FryingPanUse);
		actions.Add("get boiling pan", BoilingPanUse);
		actions.Add("boiling pan", BoilingPanUse);
		actions.Add("use frying pan", FryingPanUse);
		actions.Add("use boiling pan", BoilingPanUse);

		actions.Add("move pan right", MovePanRight);
		actions.Add("move pan left", MovePanLeft);
		actions.Add("move pan forward", MovePanForward);
		actions.Add("move pan back", MovePanBack);

		// The "pot" phrases drive the same fryPanAnim triggers as the "pan" phrases.
		actions.Add("move pot right", MovePanRight);
		actions.Add("move pot left", MovePanLeft);
		actions.Add("move pot forward", MovePanForward);
		actions.Add("move pot back", MovePanBack);

        actions.Add("flip", FlipPan);
        actions.Add("flip pan", FlipPan);
        actions.Add("flip pot", FlipPan);



        actions.Add("scrambled egg recipe", ScrambledEgg);
        actions.Add("boiled egg recipe", BoiledEgg);
        actions.Add("omelette recipe", OmeletteEgg);
        actions.Add("fried egg recipe", FriedEgg);

        actions.Add("put away scrambled egg recipe", ScrambledEggD);
        actions.Add("put away boiled egg recipe", BoiledEggD);
        actions.Add("put away omelette recipe", OmeletteEggD);
        actions.Add("put away fried egg recipe", FriedEggD);

        actions.Add("scrambled egg", ScrambledEgg);
        actions.Add("boiled egg", BoiledEgg);
        actions.Add("omelette", OmeletteEgg);
        actions.Add("fried egg", FriedEgg);

        actions.Add("put away scrambled egg", ScrambledEggD);
        actions.Add("put away boiled egg", BoiledEggD);
        actions.Add("put away omelette", OmeletteEggD);
        actions.Add("put away fried egg", FriedEggD);

        actions.Add("hide scrambled egg", ScrambledEggD);
        actions.Add("hide boiled egg", BoiledEggD);
        actions.Add("hide omelette", OmeletteEggD);
        actions.Add("hide fried egg", FriedEggD);

        actions.Add("show all recipes", AllShown);
        actions.Add("show all", AllShown);
        actions.Add("show recipes", AllShown);

        actions.Add("put away all recipes", AllHidden);
        actions.Add("hide all", AllHidden);



        actions.Add("add cheese", AddCheese);
        actions.Add("add milk", AddMilk);
        actions.Add("add oil", AddOil);

        actions.Add("cheese", AddCheese);
        actions.Add("milk", AddMilk);
        actions.Add("oil", AddOil);



        actions.Add("clear table", ClearEverything);
        actions.Add("clear worktop", ClearEverything);
        actions.Add("clear kitchen", ClearEverything);
        actions.Add("clean table", ClearEverything);
        actions.Add("clean worktop", ClearEverything);
        actions.Add("clean kitchen", ClearEverything);
        actions.Add("clean slate", ClearEverything);
        actions.Add("clean mess", ClearEverything);


        // The recognizer takes a one-time array copy of the keys, so every Add must come before
        // this line; a phrase added later is never heard.
        keywordRecognizer = new KeywordRecognizer(actions.Keys.ToArray());
		keywordRecognizer.OnPhraseRecognized += RecognizedSpeech;
		// Recognition runs from here on, and each match arrives through OnPhraseRecognized.
		keywordRecognizer.Start();
    }

    void OnDestroy()
    {
        // Releases the recognizer's speech resources when this object goes away.
        keywordRecognizer.Dispose();
    }

	void Update()
	{
        // The cooking scripts set these flags, and nothing in this class clears them, so a done
        // marker stays shown once its dish has been made.
        if (madeBoiled == true)
        {
            boilDone.SetActive(true);
        }
        else
        {
            madeBoiled = false;
        }

        if (madeFried == true)
        {
            friedDone.SetActive(true);
        }
        else
        {
            madeFried = false;
        }

        if (madeOmelette == true)
        {
            omeleDone.SetActive(true);
        }
        else
        {
            madeOmelette = false;
        }

        if (madeScram == true)
        {
            scramDone.SetActive(true);
        }
        else
        {
            madeScram = false;
        }
    }


	/// <summary>
	/// speech.text is the matched keyword, which is always one of the dictionary keys given to the
	/// recognizer, so the indexer finds its handler. The phrase is logged first.
	/// </summary>
	private void RecognizedSpeech(PhraseRecognizedEventArgs speech) 
	{
		Debug.Log(speech.text);
		actions[speech.text].Invoke();
	}




	void HintBox()
	{
		// Shows the hints object. HideHintBox hides it again.
		hits.SetActive(true);
	}

	void HideHintBox()
	{
		hits.SetActive(false);
	}



    void ClearEverything()
    {
        // Spawns the destroyEverything prefab at this object's pose. What it removes depends on
        // that prefab.
        Instantiate(destroyEverything, transform.position, transform.rotation);
    }

    void ResetLevel()
    {
		// Reloads the active scene by name, which brings the scene's objects back to their loaded
		// state.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

	void Quit()
	{
		// Application.Quit has no effect while playing inside the Unity Editor.
		Application.Quit();
	}

	void StopMusic()
	{
		// Music is switched by turning the whole musicPlayer object off or on.
		musicPlayer.SetActive(false);
	}

	void PlayMusic()
	{
		musicPlayer.SetActive(true);
	}

	public void BreakEgg()
	{
        // DestroyImmediate removes the egg at once, not at frame end, so each repeat in BreakEgg2
        // to BreakEgg5 finds a different "UnbrokenEgg". With a deferred Destroy, every search in
        // one call would return the same egg.
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        // A broken egg is spawned at eggSpawnPoint after each removal.
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
	}
	public void BreakEgg2()
	{
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);

    }
    public void BreakEgg3()
    {
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
    }
    public void BreakEgg4()
    {
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
    }
    public void BreakEgg5()
    {
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        DestroyImmediate(GameObject.FindGameObjectWithTag("UnbrokenEgg"));
        Instantiate(brokeEgg, eggSpawnPoint.position, eggSpawnPoint.rotation);
    }

    public void BuildEgg()
    {
        // Reverses BreakEgg: removes the first "BrokenEgg" found, then spawns a whole egg at
        // eggSpawnPoint.
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
    }
    public void BuildEgg2()
    {
        // The multi-egg versions remove all n broken eggs first and then spawn n whole eggs; the
        // spawn count does not depend on how many broken eggs were found.
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
    }
    public void BuildEgg3()
    {
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
    }
    public void BuildEgg4()
    {
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
    }
    public void BuildEgg5()
    {
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        DestroyImmediate(GameObject.FindGameObjectWithTag("BrokenEgg"));
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
        Instantiate(egg, eggSpawnPoint.position, eggSpawnPoint.rotation);
    }

    void ScrambledEgg()
    {
        // Animator triggers stay set until a transition consumes them. Clearing the opposite
        // trigger first stops a leftover Close from firing right after Show; the D methods below
        // do the reverse.
        scrambledAnim.ResetTrigger("Close");
        scrambledAnim.SetTrigger("Show");
    }
    void BoiledEgg()
    {
        boiledAnim.ResetTrigger("Close");
        boiledAnim.SetTrigger("Show");
    }
    void OmeletteEgg()
    {
        omletteAnim.ResetTrigger("Close");
        omletteAnim.SetTrigger("Show");
    }
    void FriedEgg()
    {
        friedAnim.ResetTrigger("Close");
        friedAnim.SetTrigger("Show");
    }

    /// <summary>
    /// Applies the same reset-then-set to all four recipe cards, so every card ends with only Show
    /// pending.
    /// </summary>
    void AllShown()
    {
        scrambledAnim.ResetTrigger("Close");
        boiledAnim.ResetTrigger("Close");
        omletteAnim.ResetTrigger("Close");
        friedAnim.ResetTrigger("Close");

        scrambledAnim.SetTrigger("Show");
        boiledAnim.SetTrigger("Show");
        omletteAnim.SetTrigger("Show");
        friedAnim.SetTrigger("Show");
    }

    void ScrambledEggD()
    {
        scrambledAnim.ResetTrigger("Show");
        scrambledAnim.SetTrigger("Close");
    }
    void BoiledEggD()
    {
        boiledAnim.ResetTrigger("Show");
        boiledAnim.SetTrigger("Close");
    }
    void OmeletteEggD()
    {
        omletteAnim.ResetTrigger("Show");
        omletteAnim.SetTrigger("Close");
    }
    void FriedEggD()
    {
        friedAnim.ResetTrigger("Show");
        friedAnim.SetTrigger("Close");
    }

    void AllHidden()
    {
        scrambledAnim.ResetTrigger("Show");
        boiledAnim.ResetTrigger("Show");
        omletteAnim.ResetTrigger("Show");
        friedAnim.ResetTrigger("Show");

        scrambledAnim.SetTrigger("Close");
        boiledAnim.SetTrigger("Close");
        omletteAnim.SetTrigger("Close");
        friedAnim.SetTrigger("Close");
    }


    void FryingPanUse()
	{
		// Exactly one pan is active after each call: the chosen one is turned on and the other
		// off.
		boilingPan.SetActive(false);
		fryingPan.SetActive(true);
	}

	void BoilingPanUse()
	{
		fryingPan.SetActive(false);
		boilingPan.SetActive(true);
	}

	void MovePanForward()
	{
		// Each move clears every other pan trigger and sets only its own, so only the latest
		// spoken move is pending. Resetting Flippening after the set does not matter, because the
		// triggers are independent.
		fryPanAnim.ResetTrigger("PanRight");
		fryPanAnim.ResetTrigger("PanLeft");
		fryPanAnim.ResetTrigger("PanBackwards");
        fryPanAnim.SetTrigger("PanForwards");
        fryPanAnim.ResetTrigger("Flippening");

    }

    void MovePanBack()
	{
		fryPanAnim.ResetTrigger("PanRight");
		fryPanAnim.ResetTrigger("PanLeft");
		fryPanAnim.SetTrigger("PanBackwards");
		fryPanAnim.ResetTrigger("PanForwards");
        fryPanAnim.ResetTrigger("Flippening");

    }

    void MovePanLeft()
	{
		fryPanAnim.ResetTrigger("PanRight");
		fryPanAnim.SetTrigger("PanLeft");
		fryPanAnim.ResetTrigger("PanBackwards");
		fryPanAnim.ResetTrigger("PanForwards");
        fryPanAnim.ResetTrigger("Flippening");

    }

    void MovePanRight()
	{
		fryPanAnim.SetTrigger("PanRight");
		fryPanAnim.ResetTrigger("PanLeft");
		fryPanAnim.ResetTrigger("PanBackwards");
		fryPanAnim.ResetTrigger("PanForwards");
        fryPanAnim.ResetTrigger("Flippening");
    }

    void FlipPan()
    {
        fryPanAnim.ResetTrigger("PanRight");
        fryPanAnim.ResetTrigger("PanLeft");
        fryPanAnim.ResetTrigger("PanBackwards");
        fryPanAnim.ResetTrigger("PanForwards");
        // The flip sets Flippening and clears the four move triggers.
        fryPanAnim.SetTrigger("Flippening");
    }

    void AddCheese()
    {
        // Cheese takes eggSpawnPoint's rotation, while milk and oil below take this object's own
        // rotation.
        Instantiate(cheese, eggSpawnPoint.position, eggSpawnPoint.rotation);
    }
    void AddMilk()
    {
        Instantiate(milk, eggSpawnPoint.position, transform.rotation);
    }
    void AddOil()
    {
        Instantiate(oil, eggSpawnPoint.position, transform.rotation);
    }
}
