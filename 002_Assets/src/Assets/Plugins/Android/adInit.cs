/*
 * Initializes the shared AdManager instance by passing it a fixed integer.
 */
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class adInit
{
	public static void init ()
	{
		AdManager adManager = AdManager.GetInstance();
		adManager.Init(24246);
	}
}
