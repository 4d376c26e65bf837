/*
 * Groups WeaponInfo lists by string key, starting with an empty dictionary.
 */
using System.Collections.Generic;

public class WeaponCategory {

	public Dictionary<string, List<WeaponInfo>> weaponList;
	
	public WeaponCategory(){
		weaponList = new Dictionary<string, List<WeaponInfo>>();
	}
}
