using UnityEngine;

/// <summary>
/// Свойства турели
/// </summary>
[System.Serializable]
public class TurretProperties : MonoBehaviour 
{
	/// <summary>
	/// урон башенки
	/// </summary>
	public int damage;
	
	/// <summary>
	/// Sets the damage.
	/// </summary>
	/// <param name='damage'>
	/// Damage.
	/// </param>
	public void SetDamage(int damage)
	{	    
		// Receives the SetDamage message and stores the value unchanged.
		this.damage = damage;
	}
}
