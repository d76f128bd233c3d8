/*
 * Names the wealth categories, plus a main entry.
 */
using UnityEngine;

public enum eWEALTH {
	collection,
	realestate,
	building,
	main
}
