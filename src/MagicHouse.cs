/*
 * Tracks one magic building. Once SetReady runs, it swaps the level0 visuals for level1, and
 * Update then adds magic to GlobalVars.magic every frame. SetUpdated raises the rate and the size
 * per upgrade, and SetBase stores the object that SetFlagActive messages.
 */
using System;
using UnityEngine;


[Serializable]
public class MagicHouse : MonoBehaviour
{
	public Transform level0;

	public Transform level1;

	public bool isReady;

	public bool isUpdate;

	public int updateLevel;

	public AudioClip readyClip;

	public GameObject @base;

	private float pathLengthFactor;

	private float difficultyFactor;

	public MagicHouse()
	{
		updateLevel = 1;
	}

	public virtual void Awake()
	{
		useGUILayout = false;
	}

	public virtual void Start()
	{
		if (level0 != null)
		{
			level0.gameObject.SetActiveRecursively(true);
		}
		level1.gameObject.SetActiveRecursively(false);
		// Example: a path of 60 entries gives 0.5; with updateLevel 1 and difficulty 2, Update
		// adds 1 × 0.5 × 0.5 × 0.5 = 0.125 magic per second.
		pathLengthFactor = 30f / game.path.Length;
		difficultyFactor = 1 / ((float)GlobalVars.difficulty);
	}

	public virtual void Update()
	{
		if (isReady)
		{
			GlobalVars.magic += Time.deltaTime * updateLevel * 0.5f * pathLengthFactor * difficultyFactor;
		}
	}

	public virtual void SetReady()
	{
		isReady = true;
		isUpdate = true;
		// The help popup appears only on Level1 in Classic mode while GlobalVars.magicPowerShowed
		// is false, which this then sets; it spawns one unit above the house and is destroyed
		// after five seconds.
		if (game.levelName == "Level1" && !GlobalVars.magicPowerShowed && GlobalVars.mode == GlobalVars.MODE.Classic)
		{
			GameObject magicPowerHelp = UnityEngine.Object.Instantiate(Resources.Load("MagicPowerHelp"), new Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z), Quaternion.identity) as GameObject;
			GlobalVars.magicPowerShowed = true;
			UnityEngine.Object.Destroy(magicPowerHelp, 5);
		}
		if (level0 != null)
		{
			level0.gameObject.SetActiveRecursively(false);
		}
		if (level1 != null)
		{
			level1.gameObject.SetActiveRecursively(true);
		}
		if (GlobalVars.sound)
		{
			this.audio.PlayOneShot(readyClip);
		}
	}

	public virtual void SetUpdated(bool flag)
	{
		if (flag)
		{
			// Each upgrade adds 1 to the rate multiplier and 0.1 to every scale axis, so a scale
			// of 1 becomes 1.1; passing false only clears isUpdate.
			updateLevel++;
			Vector3 scale = this.transform.localScale;
			scale.x += 0.1f;
			scale.y += 0.1f;
			scale.z += 0.1f;
			this.transform.localScale = scale;
		}
		isUpdate = flag;
	}

	public virtual void SetBase(GameObject b)
	{
		@base = b;
	}

	public virtual void SetFlagActive()
	{
		@base.SendMessage("SetActiveInactive", true);
	}
}
