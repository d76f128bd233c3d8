/*
 * Declares the save, load, remove and UI calls a cloud backend provides.
 */
using UnityEngine;

public interface ICloud
{
	void CallCloud ();
	void Save ();
	void Load ();
	void Remove ();
	void ShowUI ();
}
