/*
 * Declares seven serializable enum values, numbered 0 to 6, for monsters.
 */
using System;

[Serializable]
public enum Monster {
	Monster1 = 0,
	Monster2 = 1,
	Monster3 = 2,
	Monster4 = 3,
	Monster5 = 4,
	Monster6 = 5,
	Monster7 = 6
} 
