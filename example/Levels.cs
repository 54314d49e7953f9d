// The level scenes and the resources they load.
using UnityEngine;

public partial class Host
{
	void AddLevels()
	{
		for (int i = 1; i <= 9; i++) Engine.AddScene("Level" + i, () => new GameObject("Field"));
	}
}
