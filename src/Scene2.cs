/*
 * Drives the mixing scene as a chain of steps, each started by the completion callback of the step
 * before. Start brings in the Bowl and then the Flour. Each ingredient's _d method highlights its
 * indication, plays its tagged tween and adds Drag. drag_function then tilts the ingredient over
 * the bowl and starts drag_wait, which pours it and slides in the next ingredient in the order
 * Flour, Sugar, Chocolate, Milk, Egg. The egg runs its own egg_drag chain, which brings in the
 * Blender, and Update watches the Mixture sprite to end the scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Scene2 : MonoBehaviour {

	public Sprite e;
	public GameObject part;
	[HideInInspector]
	public bool helper;
	bool blenderDone;
	/// <summary>
	/// b_wait restarts itself only while h is false, so setting h to true from outside ends the
	/// blade flicker after the current cycle.
	/// </summary>
	public bool h;

	IEnumerator Start () {

		
		helper = false;
		blenderDone = false;
		h = false;
		yield return new WaitForSeconds (.5f);

		yield return new WaitForSeconds (.5f);
		iTween.MoveTo(GameObject.Find ("Bowl"), iTween.Hash("x",0f,"y",-1.69f,"easetype",iTween.EaseType.easeOutBack));

		yield return new WaitForSeconds (1f);
		// The chain begins only when this 0.2-second slide completes, so the flour is not
		// draggable while it is still moving.
		GameObject.Find ("Flour").transform.DOLocalMove(new Vector2(-2.2f,1.33f),0.2f,false).OnComplete(()=>flour_d());
	}


	void flour_d()
	{
		// Alpha 0.5 shows the indication half visible as a hint. sugar_d, chocolate_d, milk_d and
		// egg_d repeat the same three steps for their own ingredients.
		GameObject.Find ("Flour_Indication").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
		GameObject.Find ("Flour_Indication").GetComponent<ButtonEffect>().enabled = true;
		// DOTween.Play with a string plays the tweens that carry the id flour_scale.
		DOTween.Play("flour_scale");
		drag(GameObject.Find("Flour"));

	}

	// Update is called once per frame
	void Update () {
	

		// blenderDone makes this run once; the blender step ends when Mixture's tk2d sprite reaches
		// egg_sugar_mixer04.
		if (blenderDone == false) {
			// Polled every frame until it matches. The tk2d sprite frame egg_sugar_mixer04 marks a
			// finished blend, and blenderDone keeps the finishing block from running twice.
			if ((GameObject.Find ("Mixture").GetComponent<tk2dSprite>().CurrentSprite.name == "egg_sugar_mixer04" )) {
			
				blenderDone =true;
				// Drag is removed before the exit tween, so the blender cannot be grabbed while it
				// leaves.
				dragdestroy(GameObject.Find("Blender"));
				Destroy(GameObject.Find ("Blender_Indication"));
				GameObject.Find ("Blender_Sound").GetComponent<AudioSource>().Stop();
				// The blender lifts 2 units in 0.5 seconds. bln_d then slides it off to x = -10,
				// moves in the Next button, and plays the fragments particles and the winning
				// sound.
				GameObject.Find ("Blender").transform.DOLocalMoveY(2f,0.5f,false).OnComplete(()=>bln_d());
			}
		}
	}
	void bln_d()
	{
		GameObject.Find ("Blender").transform.DOLocalMoveX(-10f,0.5f,false).SetEase(Ease.Linear);
		iTween.MoveTo(GameObject.Find ("Next_Button"), iTween.Hash("x",2.65f,"y",3.68f));
		GameObject.Find ("Fragments").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Winning_Sound").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Plays the button sound, pauses 0.3 seconds so it can play, then loads the following scene by
	/// build index.
	/// </summary>
	IEnumerator next_btn()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (Application.loadedLevel+1);
	}
	/// <summary>
	/// Makes the object draggable by adding a Drag component. dragdestroy removes the Drag that
	/// GetComponent finds.
	/// </summary>
	public void drag(GameObject Givenobject)
	{
		Givenobject.AddComponent<Drag>();
	}
	public void dragdestroy(GameObject Givenobject)
	{		Destroy(Givenobject.GetComponent<Drag>());
	}
	/// <summary>
	/// Each of the four known names gets its own pour position and tilt angle over the bowl. Any
	/// other name skips the tilt but still starts drag_wait.
	/// </summary>
	public void drag_function(string name)
	{
		if (name == "Flour") {

						iTween.MoveTo (GameObject.Find (name), iTween.Hash ("x", 0.97f, "y", -0.03f));
						iTween.RotateTo (GameObject.Find (name), iTween.Hash ("z", 82.5));
				} 
		else if(name == "Sugar")
		{
			iTween.MoveTo (GameObject.Find (name), iTween.Hash ("x", -0.54f, "y", -0.57f));
			iTween.RotateTo (GameObject.Find (name), iTween.Hash ("z", -71.3));

		}
		else if(name == "Chocolate")
		{
			iTween.MoveTo (GameObject.Find (name), iTween.Hash ("x", 0.36f, "y", -0.29f));
			iTween.RotateTo (GameObject.Find (name), iTween.Hash ("z", 106.53));
		}
		else if(name == "Milk")
		{
			iTween.MoveTo (GameObject.Find (name), iTween.Hash ("x", -0.84f, "y", 0.01f));
			iTween.RotateTo (GameObject.Find (name), iTween.Hash ("z", -76.9));
		}
		// drag_wait starts at once and pauses 0.5 seconds before it pours.
		StartCoroutine(drag_wait(name));
	}

	/// <summary>
	/// Pours one ingredient. Its effects and its pile in the bowl are found by the names
	/// name_Particle, name_Sound and name_in_Bowl. The timeline is a 0.5 s wait, a 3.5 s pour
	/// holding a 3 s fill, 0.3 s, rotate upright, 0.4 s, slide off to x = 10, and then the next
	/// ingredient arrives.
	/// </summary>
	IEnumerator drag_wait(string name)
	{
		yield return new WaitForSeconds(0.5f);
		// Sorting order is 3 during the pour and goes back to 9 afterwards.
		GameObject.Find (name).GetComponent<SpriteRenderer>().sortingOrder = 3;
		GameObject.Find (name + "_Particle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find (name + "_Sound").GetComponent<AudioSource>().Play();


		// The bowl pile's target scale depends on the ingredient: 1.5 for flour, 1.0 for sugar and
		// chocolate, 1.3 for milk.
		if (name == "Flour") {
			iTween.ScaleTo (GameObject.Find (name + "_in_Bowl"), iTween.Hash ("x", 1.5f, "y", 1.5f, "time", 3f,"easetype",iTween.EaseType.linear));
		} else if (name == "Sugar" || name =="Chocolate") {
			iTween.ScaleTo (GameObject.Find (name + "_in_Bowl"), iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 3f,"easetype",iTween.EaseType.linear));
		} else if (name == "Milk") {
			iTween.ScaleTo (GameObject.Find (name + "_in_Bowl"), iTween.Hash ("x", 1.3f, "y", 1.3f, "time", 3f,"easetype",iTween.EaseType.linear));
		}

		// 3.5 seconds outlasts the 3-second fill, so the pile reaches full size before the stream
		// and sound stop.
		yield return new WaitForSeconds(3.5f);
		GameObject.Find (name + "_Particle").GetComponent<ParticleSystem> ().Stop ();

	


		GameObject.Find (name + "_Sound").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(0.3f);
		GameObject.Find (name).GetComponent<SpriteRenderer>().sortingOrder = 9;

			
		iTween.RotateTo (GameObject.Find (name), iTween.Hash ("z",0f));
		yield return new WaitForSeconds(0.4f);
		iTween.MoveTo (GameObject.Find (name), iTween.Hash ("x", 10f,"easetype",iTween.EaseType.linear));
		part.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Winning_Sound1").GetComponent<AudioSource>().Play();
		// The chain advances by name. Flour brings in Sugar, Sugar brings Chocolate, Chocolate
		// brings Milk and Milk brings Egg, and each arrival calls the matching _d method.
		if(name == "Flour")
		{
			GameObject.Find ("Sugar").transform.DOLocalMove(new Vector2(-2.23f,1.19f),0.5f,false).OnComplete(()=>sugar_d());
		}

		else if(name =="Sugar")
		{
			GameObject.Find ("Chocolate").transform.DOLocalMove(new Vector2(-2.37f,1.34f),0.5f,false).OnComplete(()=>chocolate_d());
		}
		else if(name =="Chocolate")
		{
			GameObject.Find ("Milk").transform.DOLocalMove(new Vector2(-2.42f,1.4f),0.5f,false).OnComplete(()=>milk_d());
		}
		else if(name =="Milk")
		{
			GameObject.Find ("Egg").transform.DOLocalMove(new Vector2(-2.33f,0.76f),0.5f,false).OnComplete(()=>egg_d());
		}

	}
	void sugar_d()
	{
		GameObject.Find ("Sugar_Indication").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
		GameObject.Find ("Sugar_Indication").GetComponent<ButtonEffect>().enabled = true;
		DOTween.Play("sugar_scale");
		drag(GameObject.Find("Sugar"));
		
	}

	void chocolate_d()
	{
		GameObject.Find ("Chocolate_Indication").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
		GameObject.Find ("Chocolate_Indication").GetComponent<ButtonEffect>().enabled = true;
		DOTween.Play("chocolate_scale");
		drag(GameObject.Find("Chocolate"));
		
	}
	void milk_d()
	{
		GameObject.Find ("Milk_Indication").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
		GameObject.Find ("Milk_Indication").GetComponent<ButtonEffect>().enabled = true;
		DOTween.Play("milk_scale");
		drag(GameObject.Find("Milk"));
		
	}
	void egg_d()
	{
		GameObject.Find ("Egg_Indication").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
		GameObject.Find ("Egg_Indication").GetComponent<ButtonEffect>().enabled = true;
		DOTween.Play("egg_scale");
		drag(GameObject.Find("Egg"));
		
	}
	/// <summary>
	/// The egg path slides toward the bowl, hops once 0.3 high on the same coordinates, moves over
	/// the bowl, and then egg4 cracks it.
	/// </summary>
	public void egg_drag()
	{

		GameObject.Find ("Egg").transform.DOLocalMove(new Vector2(-1.95f,-1.05f),0.5f,false).OnComplete(()=>egg2());


	}

	void egg2()
	{
		GameObject.Find ("Egg").transform.DOJump(new Vector2(-1.95f,-1.05f),0.3f,1,0.2f,false).OnComplete(()=>egg3());
	}

	void egg3()
	{
		GameObject.Find ("Egg").transform.DOLocalMove(new Vector2(-0.1f,-0.21f),0.5f,false).OnComplete(()=>egg4());
	}

	void egg4()
	{   GameObject.Find ("Egg_Break_Sound").GetComponent<AudioSource>().Play();
		// Swapping to sprite e shows the broken shell while Egg_in_Bowl turns fully opaque.
		GameObject.Find ("Egg").GetComponent<SpriteRenderer> ().sprite = e;
		GameObject.Find ("Egg_in_Bowl").GetComponent<SpriteRenderer> ().color = new Color(1,1,1,1);
		StartCoroutine (wait1());

	}
	/// <summary>
	/// After 0.5 s the shell slides off to x = -10 with a particle burst and a sound. After another
	/// 0.5 s the Blender moves in.
	/// </summary>
	IEnumerator wait1()
	{
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find ("Egg"), iTween.Hash ( "x", -10f,"easetype",iTween.EaseType.linear));
		part.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Winning_Sound1").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("Blender").transform.DOLocalMove(new Vector2(-0.57f,1.036f),0.5f,false).OnComplete(()=>blender_d());


	}

	void blender_d()
	{
		// Plays the blender_scale and blender tweens and shows both indication sprites at half
		// alpha before the Blender is made draggable.
		DOTween.Play("blender_scale");


		GameObject.Find ("Blender_Indication").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
		GameObject.Find ("B_Indication").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
		DOTween.Play("blender");
		drag(GameObject.Find("Blender"));
	
	}


	/// <summary>
	/// Starts the blade flicker. b_wait flips blender02 vertically for 0.1 s, unflips it for 0.1 s,
	/// then starts a new copy of itself, giving one flip every 0.2 s.
	/// </summary>
	public void b_anim()
	{
		StartCoroutine (b_wait());
	}

	IEnumerator b_wait()
	{
		GameObject.Find ("blender02").GetComponent<SpriteRenderer>().flipY = true;
		yield return new WaitForSeconds(0.1f);
		GameObject.Find ("blender02").GetComponent<SpriteRenderer>().flipY = false;
		yield return new WaitForSeconds(0.1f);
		if(h == false)
		StartCoroutine (b_wait());
	}

}
