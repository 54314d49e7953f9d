using UnityEngine;

/// <summary>
/// Класс контрола башмаков
/// </summary>
[System.Serializable]
public class TurretControl : MonoBehaviour
{
	/// <summary>
	///  цель для стрельбы
	/// </summary>
	Transform target;
	
	/// <summary>
	/// дистанция до цели
	/// </summary>
	float targetDistance;
	
	/// <summary>
	/// Тип врага
	/// </summary>
	public string enemyType;
	
	/// <summary>
	/// скорость поворота башни
	/// </summary>
	public float rotationSpeed;
	
	/// <summary>
	/// дистанция выстрела
	/// </summary>
	public float fireRange;
	
	/// <summary>
	/// степень улучшения башмака
	/// </summary>
	public int updateLevel = 1;
	
	/// <summary>
	/// положение пола
	/// </summary>
	public Transform floorLevel;
	
	/// <summary>
	/// готовность башмака
	/// </summary>
	public bool isReady;
	
	/// <summary>
	/// флаг - башмак улучшен
	/// </summary>
	public bool isUpdate;
	
	/// <summary>
	/// можно ли вращать башенку
	/// </summary>
	public bool rotatable;
	
	/// <summary>
	/// исходное положение башенки
	/// </summary>
	Quaternion orgRotation;
	
	/// <summary>
	/// тип башни
	/// </summary>
	public int weaponType;
	
	/// <summary>
	/// урон башенки
	/// </summary>
	public int damage;
	
	/// <summary>
	/// объект для точки выстрела
	/// </summary>
	Transform rocketSlots;
	
	/// <summary>
	/// флаг доступности выстрела
	/// </summary>
	public bool rocketCanFire;
	
	/// <summary>
	/// время перезарядки выстрела
	/// </summary>
	public float rocketReloadTime;
	
	/// <summary>
	/// контроль перезарядки выстрела
	/// </summary>
	float reloadTime;
	
	/// <summary>
	/// объект RocketSpawnPoint
	/// </summary>
	Transform rsp;
	
	/// <summary>
	/// объект ракеты башенки
	/// </summary>
	Transform rocket;
	
	/// <summary>
	/// объект башенки (Mount)
	/// </summary>
	Transform mount;
	
	/// <summary>
	/// контроль перезарядки ракеты
	/// </summary>
	float controlTime;
	
	/// <summary>
	/// объект исходного состояния башенки
	/// </summary>
	public GameObject level_1;
	
	/// <summary>
	/// объект 1го уровня башенки
	/// </summary>
	public GameObject level0;
	
	/// <summary>
	/// объект 2го уровня башенки
	/// </summary>
	public GameObject level1;
	
	/// <summary>
	/// объект mount 1го уровня башенки
	/// </summary>
	public Transform mount1;
	
	/// <summary>
	/// объект RSP 1го уровня башенки
	/// </summary>
	public Transform rsp1;
	
	/// <summary>
	/// объект Rocket 1го уровня башенки
	/// </summary>
	public Transform rocket1;
	
	/// <summary>
	/// объект 2го уровня башенки
	/// </summary>
	public GameObject level2;
	
	/// <summary>
	/// объект mount 2го уровня башенки
	/// </summary>
	public Transform mount2;
	
	/// <summary>
	/// объект RSP 2го уровня башенки
	/// </summary>
	public Transform rsp2;
	
	/// <summary>
	/// объект Rocket 2го уровня башенки
	/// </summary>
	public Transform rocket2;
	
	/// <summary>
	/// объект 3го уровня башенки
	/// </summary>
	public GameObject level3;
	
	/// <summary>
	/// объект mount 3го уровня башенки
	/// </summary>
	public Transform mount3;
	
	/// <summary>
	/// объект RSP 3го уровня башенки
	/// </summary>
	public Transform rsp3;
	
	/// <summary>
	/// объект Rocket 3го уровня башенки
	/// </summary>
	public Transform rocket3;
	
	/// <summary>
	/// звук готовой к бою башенки
	/// </summary>
	public AudioClip weaponReady;
	
	/// <summary>
	/// точки маршрута ракеты
	/// </summary>
	Vector3[] path = new Vector3[3];
	
	/// <summary>
	/// задаем точки маршрута ракеты
	/// </summary>
	public Transform waypoint1, waypoint2, waypoint3;
	
	/// <summary>
	/// объект подставки
	/// </summary>
	public GameObject @base;
	
	/// <summary>
	/// для выставления Vai-Vui
	/// </summary>
	Transform lastTarget;
	
	/// <summary>
	/// enemies
	/// </summary>
	GameObject[] enemies;
	
	/// <summary>
	/// enemyPosition
	/// </summary>
	Vector3 enemyPosition;
	
	/// <summary>
	/// Awake
	/// </summary>
	public virtual void Awake()
	{
		// level1 being assigned implies level2 and level3 are assigned too, since they are hidden
		// without a null check.
		if (level0 != null)
			level0.SetActiveRecursively(false);
		
		if (level1 != null)
		{
			level1.SetActiveRecursively(false);
			level2.SetActiveRecursively(false);
			level3.SetActiveRecursively(false);
		}
		
		controlTime = 0;
		
		// Skips the GUILayout pass for this behaviour's OnGUI calls.
		useGUILayout = false;
	}
	
	/// <summary>
	/// устанавливает настройки основных переменных
	/// </summary>
	public virtual void Start()
	{		
		// mount is only assigned in SetReady and SetUpdated, so this captures a rest rotation only
		// if one of them already ran; SetReady captures it again.
		if (mount != null)
			orgRotation = mount.rotation;

		// задаем положение точек ракеты
		if (weaponType == 1)
		{ // берется из настроек башенки
			// A type 1 turret needs all three waypoints assigned; the path is fixed here and later
			// handed to every projectile.
			path[0] = waypoint1.position;
			path[1] = waypoint2.position;
			path[2] = waypoint3.position;
		}

		// вызываем поиск целей
		InvokeRepeating("SelectTarget", 0, .5f);
	}
	
	/// <summary>
	/// Update
	/// </summary>
	public virtual void Update()
	{
		Vector3 vec;

		// поворот башни
		if (isReady && !GlobalVars.isOver && weaponType != 2)
		{
			if (target != null)
			{
				// The target's height is replaced by the floor height so the turret turns mostly
				// around the vertical axis.
				vec = target.position;
				vec.y = floorLevel.position.y;
				
				if (rotatable)
				{
					Quaternion rotation = Quaternion.LookRotation(vec - mount.position);
					
					// Eases a fixed fraction of the remaining angle each frame, e.g. rotationSpeed
					// 5 at 0.02 s per frame covers 10% per frame.
					mount.rotation = Quaternion.Slerp(mount.rotation, rotation, Time.deltaTime * rotationSpeed);
				}
				
				// May clear target, so nothing below may assume it is still set.
				CheckTargetRange();
			}
			else 
			{
				if (rotatable)
					mount.rotation = Quaternion.Slerp(mount.rotation, orgRotation, Time.deltaTime);
				
				// SelectTarget only accepts enemies closer than targetDistance, so this opens the
				// full range for the next search.
				targetDistance = fireRange;
			}
		}
		else
			target = null;

		// No shot while the TurretAnim clip plays.
		if (target != null && !animation.IsPlaying("TurretAnim"))
		{
			if (weaponType == 3)
			{
				// исключаем нулевые цели
				if (target != null) 
				{
					rocket.gameObject.SetActiveRecursively(true);
					// The laser damages every frame scaled by frame time, so damage is per second:
					// 100 damage takes 100 health per second of contact.
					target.SendMessage("RestHealthLaser", damage * Time.deltaTime);
					
					vec = target.transform.position - rocket.position;
					
					((LineRenderer)rocket.GetComponent(typeof(LineRenderer))).SetPosition(1, new Vector3(0, 0, vec.magnitude));

					// The sound and ShowVaiVui fire once per new target; lastTarget is cleared
					// when no target is held, so a returning enemy triggers them again.
					if (lastTarget != target)
					{
						if (GlobalVars.sound)
							audio.Play();
						target.SendMessage("ShowVaiVui");
						lastTarget = target;
					}
				}
			}
			else if (weaponType == 1 || weaponType == 4)
			{
				// Higher levels reload faster, e.g. rocketReloadTime 3 gives 3 s at level 1 and 1
				// s at level 3.
				reloadTime = rocketReloadTime / updateLevel;
				
				// Fire the loaded projectile, else spawn one if none exists, else advance reload;
				// controlTime reaches 1 after reloadTime seconds. rocketSlots keeps pointing at a
				// fired projectile, so a new one is spawned only after that object is destroyed
				// and compares equal to null.
				if (rocketSlots != null && rocketCanFire)
				{
					StartCoroutine(Fire());
					
					rocketCanFire = false;
				}
				else if (rocketSlots == null)
				{
					
					// The type 4 bolt takes the spawn point's rotation; other projectiles spawn
					// unrotated.
					if (weaponType == 4)
						rocketSlots = (Transform)Instantiate(rocket, rsp.position, rsp.rotation);
					else
						rocketSlots = (Transform)Instantiate(rocket, rsp.position, Quaternion.identity);
						
					// Parenting keeps the projectile on the spawn point while the mount turns;
					// Fire launches only projectiles still parented.
					rocketSlots.parent = rsp;
				}
				else if (controlTime >= 1)
				{
					rocketCanFire = true;
					controlTime = 0;
				}
				else controlTime += 1 / reloadTime * Time.deltaTime;
			}
		}
		else
		{
			// Forget the last target so the next acquisition replays the sound and ShowVaiVui.
			lastTarget = null;
			if (weaponType == 3 && isReady)
			{
				if (rocket.gameObject.active)
				{
					rocket.gameObject.SetActiveRecursively(false);
					audio.Stop();
				}
			}
			else
			{
				// Ready launchers keep loading and reloading with no target, so a shot is
				// available as soon as one appears.
				if (weaponType == 1 || weaponType == 4)
				{
					if (isReady)
					{
						
						reloadTime = rocketReloadTime / updateLevel;
						
						if (rocketSlots == null)
						{
							if (weaponType == 4)
								rocketSlots = (Transform)Instantiate(rocket, rsp.position, rsp.rotation);
							else
								rocketSlots = (Transform)Instantiate(rocket, rsp.position, Quaternion.identity);
							
							rocketSlots.parent = rsp;
						}
						else if (!rocketCanFire)
						{
							if (controlTime >= 1) 
							{
								rocketCanFire = true;
								controlTime = 0;
							}
							else controlTime += 1 / reloadTime * Time.deltaTime;
						}
						// Returning keeps the reload progress from being reset below.
						return;
					}
				}
				// Other types and launchers not yet ready lose their reload progress.
				controlTime = 0;
			}
		}
	}
	
	/// <summary>
	/// Выбираем цель.
	/// </summary>
	public virtual void SelectTarget()
	{
		
		// Runs every 0.5 s, but only searches while no target is held.
		if (target == null)
		{
			enemies = GameObject.FindGameObjectsWithTag(enemyType);
			
			for (int i = 0; i < enemies.Length; i++)
			{
				enemyPosition = enemies[i].transform.position;

				float dist = Vector3.Distance(enemyPosition, floorLevel.position);

				if (dist > fireRange)
					continue;
				
				// Enemies whose height differs from the floor level by 0.2 or more are skipped.
				if (Mathf.Abs(enemyPosition.y - floorLevel.position.y) >= .2f)
					continue;
				
				// While targetDistance is still 0, before Update has cleared a target, no enemy
				// passes.
				if (dist >= targetDistance)
					continue;

				// The first enemy in the returned order that passes is taken, not the nearest.
				target = enemies[i].transform;
				break;
			}
			
			enemies = null;
		}
	}
	
	/// <summary>
	/// проверяем дистанцию до цели.
	/// </summary>
	public virtual void CheckTargetRange()
	{
		float dist = Vector3.Distance(target.position, floorLevel.position);

		// Precondition: target is not null. Enemies retagged "Died" are dropped even when in
		// range.
		if (dist > fireRange || target.tag == "Died")
			target = null;
	}
	
	/// <summary>
	/// устанавливаем готовность башенки.
	/// </summary>
	public virtual void SetReady()
	{
		isReady = true;
		
		isUpdate = true;
		
		// для подсветки Update
		if (game.levelName == "Level1" && !GlobalVars.upgradeMenuShowed && GlobalVars.mode == GlobalVars.MODE.Classic)
		{
			// The hint appears 1 unit above the turret, only on Level1 in Classic mode, and only
			// once while upgradeMenuShowed stays set.
			GameObject upgradeHelp = GameObject.Instantiate(Resources.Load("UpgradeHelp"), 
			                                                new Vector3(transform.position.x,
			                                                            transform.position.y + 1,
			                                                            transform.position.z), 
			                                                Quaternion.identity) as GameObject;
			GlobalVars.upgradeMenuShowed = true;
			
			Destroy(upgradeHelp, 5);
		}
		
		// The placeholder is swapped for the built visuals.
		if (level_1 != null)
			level_1.SetActiveRecursively(false);
		
		if (level0 != null)
			level0.SetActiveRecursively(true);
		
		if (level1 != null)
		{
			level1.SetActiveRecursively(true);
		
			// Without mount1 the whole level1 object turns.
			if (mount1 == null)
				mount = level1.transform;
			else
				mount = mount1;
			
			// Update eases the mount back to this rotation when no target is held.
			orgRotation = mount.rotation;
			
			rsp = rsp1;
			rocket = rocket1;
			
			// The laser beam stays hidden until a target appears.
			if (weaponType == 3)
			    rocket.gameObject.SetActiveRecursively(false);
			
			level2.SetActiveRecursively(false);
			level3.SetActiveRecursively(false);
		} 
		
		animation.Play();
		
		if (GlobalVars.sound)
			audio.PlayOneShot(weaponReady);
	}
	
	/// <summary>
	/// устанавливаем апдейт башенки.
	/// </summary>
	public virtual void SetUpdated(bool flag)
	{
		if (flag)
		{
			updateLevel++;

			// Each upgrade swaps in the next level's mount, spawn point and projectile; a type 2
			// turret keeps level1 visible and runs AnimManager instead.
			if (updateLevel == 2)
			{
				if (weaponType != 2)
					level1.SetActiveRecursively(false);
				else 
					StartCoroutine(AnimManager(true));
				
				level2.SetActiveRecursively(true);
			
				if (mount2 == null)
					mount = level2.transform;
				else
					mount = mount2;
				
				rsp = rsp2;
				rocket = rocket2;
				if (weaponType == 3)
				    rocket.gameObject.SetActiveRecursively(false);
				
				// The loaded projectile belongs to the old level, so it is destroyed and Update
				// spawns one from the new prefab at the new spawn point.
				if (rocketSlots != null)
				{
					Destroy(rocketSlots.gameObject);
					rocketSlots = null;
				}
			}
			else if (updateLevel == 3)
			{
				if (weaponType != 2)
					level2.SetActiveRecursively(false);
				else 
					StartCoroutine(AnimManager(false));
				level3.SetActiveRecursively(true);
				
				if (mount3 == null)
					mount = level3.transform;
				else
					mount = mount3;
				
				rsp = rsp3;
				rocket = rocket3;
				if (weaponType == 3)
				    rocket.gameObject.SetActiveRecursively(false);

				if (rocketSlots != null)
				{
					Destroy(rocketSlots.gameObject);
					rocketSlots = null;
				}
			}
			
			// Damage rises per upgrade only for types 4 and 3, e.g. laser 100, then 200, then 300.
			// Calls past level 3 still raise updateLevel and damage without a visual change.
			if (weaponType == 4)
				damage += 25;
			else if (weaponType == 3)
				damage += 100;
			
			animation.Play();
				
			if (GlobalVars.sound)
				audio.PlayOneShot(weaponReady);
		}
		
		isUpdate = flag;
	}
	
	/// <summary>
	/// ракета стреляет
	/// </summary>
	public virtual System.Collections.IEnumerator Fire()
	{		
		// A projectile already launched has no parent and is not fired again.
		if (rocketSlots.parent != null)
		{
			yield return new WaitForSeconds(.1f);
			
			// Detached so it no longer follows the turning mount.
			rocketSlots.parent = null;
			// звуки выстрелов
			if (weaponType == 1)
			{
				// Type 1 needs an Animation component on the mount.
				mount.animation.Play();

				rocketSlots.gameObject.SendMessage("SetPath", path);
				
				if (GlobalVars.sound)
					audio.Play();
			}
			else if (weaponType == 4)
			{
				if (GlobalVars.sound)
					audio.Play();
				animation.Play("arbaletAnim2");
			}

			//ракета параметры
			rocketSlots.gameObject.SendMessage("SetDamage", damage);
		}
	}
	
	/// <summary>
	/// смена анимации уровней башенки
	/// </summary>
	public virtual System.Collections.IEnumerator AnimManager(bool level)
	{		
		// true stages the level 2 change, false the level 3 change; both rewind level1 and replay
		// it after 0.5 s.
		if (level)
		{
			level1.animation.Stop();
			level1.animation.Rewind();
			level2.animation.Play();
			
			yield return new WaitForSeconds(.5f);
			
			level1.animation.Play();
		}
		else
		{
			level1.animation.Stop();
			level1.animation.Rewind();
		    level2.animation.Rewind();
			
			yield return new WaitForSeconds(.5f);
			
			level1.animation.Play();
			
			yield return new WaitForSeconds(.5f);
			
			level3.animation.Play();
		}
	}
	
	/// <summary>
	/// SetBase
	/// </summary>
	public void SetBase (GameObject b)
	{
		@base = b;
	}
	
	/// <summary>
	/// SetFlagActive
	/// </summary>
	public void SetFlagActive ()
	{
		// @base must be set through SetBase before this is called.
		@base.SendMessage("SetActiveInactive", true);
	}
}
