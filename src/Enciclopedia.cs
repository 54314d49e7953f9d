/*
 * Slides this encyclopedia panel to y = 0.5 with iTween when it starts, then checks the left mouse
 * button every frame against a set of GUITexture buttons. Pressing a button swaps in its pressed
 * texture, plays a click if GlobalVars.sound is on, and loads that entry's description image into
 * desc. Releasing the button over an entry puts back the texture saved in Start. Clicking x
 * destroys the whole panel. Start must run before any release, because the release branch writes
 * back the textures Start saved.
 */
using UnityEngine;
using System.Collections;

public class Enciclopedia : MonoBehaviour 
{
	private GameObject pivot;
	private float y;
	/// <summary>
	/// Close button; a press inside its bounds destroys this object instead of selecting an entry.
	/// </summary>
	public GUITexture x;
	/// <summary>
	/// Loaded once in Start; "as AudioClip" leaves it null if the resource is missing or is not an
	/// audio clip.
	/// </summary>
	private AudioClip click;
	//Guardo las texturas "al derecho"
	public GUITexture arbalet;
	private Texture aarbalet;
	/// <summary>
	/// The public s-prefixed textures are the pressed images set from outside; the private
	/// a-prefixed ones are filled in Start.
	/// </summary>
	public Texture sarbalet;
	public GUITexture hammer;
	private Texture ahammer;
	public Texture shammer;
	public GUITexture thunder;
	private Texture athunder;
	public Texture sthunder;
	public GUITexture catapult;
	private Texture acatapult;
	public Texture scatapult;
	public GUITexture magic;
	private Texture amagic;
	public Texture smagic;
	public GUITexture monster1;
	private Texture amonster1;
	public Texture smonster1;
	public GUITexture monster2;
	private Texture amonster2;
	public Texture smonster2;
	public GUITexture monster3;
	private Texture amonster3;
	public Texture smonster3;
	public GUITexture monster4;
	private Texture amonster4;
	public Texture smonster4;
	public GUITexture monster5;
	private Texture amonster5;
	public Texture smonster5;
	public GUITexture monster6;
	private Texture amonster6;
	public Texture smonster6;
	public GUITexture monster7;
	private Texture amonster7;
	public Texture smonster7;
	public GUITexture soul;
	private Texture asoul;
	public Texture ssoul;
	public GUITexture hole;
	private Texture ahole;
	public Texture shole;
	public GUITexture haunt;
	private Texture ahaunt;
	public Texture shaunt;
	public GUITexture car;
	private Texture acar;
	public Texture scar;
	//Última
	public GUITexture desc;
	//Sube el canvas con tween
	public void Start () 
	{
		// Resources.Load only finds assets under a Resources folder, by path without extension.
		click = Resources.Load("SelectClick")as AudioClip;
		// Each button's current texture is saved before any click can change it, so a release can
		// restore it.
		aarbalet=arbalet.texture;
		ahammer=hammer.texture;
		athunder=thunder.texture;
		acatapult=catapult.texture;
		amagic=magic.texture;

		amonster1=monster1.texture;
		amonster2=monster2.texture;
		amonster3=monster3.texture;
		amonster4=monster4.texture;
		amonster5=monster5.texture;
		amonster6=monster6.texture;
		amonster7=monster7.texture;

		asoul=soul.texture;
		ahole=hole.texture;
		ahaunt=haunt.texture;
		acar=car.texture;
		// The slide-in begins as soon as the starting textures are saved.
		Valod ();
	}

	public void Valod ()
	{
		// Moves this object's y position to 0.5 over 0.5 seconds; x and z are not part of the
		// hashtable.
		iTween.MoveTo (this.gameObject, new Hashtable()
		{
			{"y",0.5f},
			{"time",0.5f}
		});
	}
	//Chequea los botones
	public void Update () 
	{
		// Input is polled here rather than through events, so a press is seen in the frame it
		// happens.
		PlayerMouseControl ();
	}

	public void  PlayerMouseControl () 
	{
		// GetMouseButtonDown is true only in the frame the button goes down. The else-if chain
		// handles at most one control per press, so if bounds overlap, the first match in this
		// order wins, starting with x.
		if (Input.GetMouseButtonDown (0)) 
		{
			//si clicko la X la enciclopedia desaparece
			if (x.HitTest(Input.mousePosition))
			{
				// Once the close branch is taken, none of the entry buttons below are checked in
				// this frame.
				Destroy(this.gameObject);
			}
			//HitTest me devuelve verdadero cuando hay un click en los límites de la superficie
			//si clickeo en la arbalet pongo la textura correspondiente y la descripción en la hoja
			else if(arbalet.HitTest(Input.mousePosition))
			{
				arbalet.texture=sarbalet;
				// Uses the AudioSource on this same object; PlayOneShot lets quick repeated clicks
				// overlap.
				if(GlobalVars.sound)audio.PlayOneShot(click);
				// Loaded again on every press; if the path finds no texture, desc.texture becomes
				// null.
				desc.texture=Resources.Load("enciclopedia/arbaletDesc")as Texture;
			}
			else if(hammer.HitTest(Input.mousePosition))
			{
				hammer.texture=shammer;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/hammerDesc")as Texture;
			}
			else if(thunder.HitTest(Input.mousePosition))
			{
				thunder.texture=sthunder;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/thunderDesc")as Texture;
			}
			else if(catapult.HitTest(Input.mousePosition))
			{
				catapult.texture=scatapult;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/catapultDesc")as Texture;
			}
			else if(magic.HitTest(Input.mousePosition))
			{
				magic.texture=smagic;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/magicDesc")as Texture;
			}
			else if(monster1.HitTest(Input.mousePosition))
			{
				monster1.texture=smonster1;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/monster1Desc")as Texture;
			}
			else if(monster2.HitTest(Input.mousePosition))
			{
				monster2.texture=smonster2;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/monster2Desc")as Texture;
			}
			else if(monster3.HitTest(Input.mousePosition))
			{
				monster3.texture=smonster3;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/monster3Desc")as Texture;
			}
			else if(monster4.HitTest(Input.mousePosition))
			{
				monster4.texture=smonster4;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/monster4Desc")as Texture;
			}
			else if(monster5.HitTest(Input.mousePosition))
			{
				monster5.texture=smonster5;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/monster5Desc")as Texture;
			}
			else if(monster6.HitTest(Input.mousePosition))
			{
				monster6.texture=smonster6;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/monster6Desc")as Texture;
			}
			else if(monster7.HitTest(Input.mousePosition))
			{
				monster7.texture=smonster7;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/monster7Desc")as Texture;
			}
			else if(soul.HitTest(Input.mousePosition))
			{
				soul.texture=ssoul;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/soulDesc")as Texture;
			}
			else if(hole.HitTest(Input.mousePosition))
			{
				hole.texture=shole;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				// The resource path is holesDesc and does not match the field name, so it must
				// match the asset name.
				desc.texture=Resources.Load("enciclopedia/holesDesc")as Texture;
			}
			else if(haunt.HitTest(Input.mousePosition))
			{
				haunt.texture=shaunt;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				desc.texture=Resources.Load("enciclopedia/hauntDesc")as Texture;
			}
			else if(car.HitTest(Input.mousePosition))
			{
				car.texture=scar;
				if(GlobalVars.sound)audio.PlayOneShot(click);
				// This button loads magicCarDesc, not a path built from the field name car.
				desc.texture=Resources.Load("enciclopedia/magicCarDesc")as Texture;
			}
		} 
		else if (Input.GetMouseButtonUp (0))//cuando el USER SUELTA la pantalla
		{
			// Only the button under the pointer at release is restored. A button pressed and then
			// released elsewhere keeps its pressed texture until a later release over it.
			if(arbalet.HitTest(Input.mousePosition))arbalet.texture=aarbalet;
			else if(hammer.HitTest(Input.mousePosition))hammer.texture=ahammer;
			else if(thunder.HitTest(Input.mousePosition))thunder.texture=athunder;
			else if(catapult.HitTest(Input.mousePosition))catapult.texture=acatapult;
			else if(magic.HitTest(Input.mousePosition))magic.texture=amagic;
			else if(monster1.HitTest(Input.mousePosition))monster1.texture=amonster1;
			else if(monster2.HitTest(Input.mousePosition))monster2.texture=amonster2;
			else if(monster3.HitTest(Input.mousePosition))monster3.texture=amonster3;
			else if(monster4.HitTest(Input.mousePosition))monster4.texture=amonster4;
			else if(monster5.HitTest(Input.mousePosition))monster5.texture=amonster5;
			else if(monster6.HitTest(Input.mousePosition))monster6.texture=amonster6;
			else if(monster7.HitTest(Input.mousePosition))monster7.texture=amonster7;
			else if(soul.HitTest(Input.mousePosition))soul.texture=asoul;
			else if(hole.HitTest(Input.mousePosition))hole.texture=ahole;
			else if(haunt.HitTest(Input.mousePosition))haunt.texture=ahaunt;
			else if(car.HitTest(Input.mousePosition))car.texture=acar;
		} 
	}
}
