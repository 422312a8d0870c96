using UnityEngine;

// The gun handler of level 1.
public class GunHanddle : MonoBehaviour {

    // The gun the menu chose before level 1 loads: 0 for the shotgun, 1 for the second gun.
    public static int gun_check;
}
