/*
 * Sends a custom analytics event named customEventName with one entry, keyed by eventInfo, whose
 * value is the name of the Vehicles-tagged object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class SendAnalytics : MonoBehaviour
{


	public string customEventName;
	public string eventInfo;
	Vehicles vehicles;

	public void Awake ()
	{
		vehicles = GameObject.FindGameObjectWithTag ("Vehicles").GetComponent<Vehicles>();

	}


		public void sendAnalytics ()
		{

			Analytics.CustomEvent (customEventName,  new Dictionary<string, object>

				{

					{ eventInfo, vehicles.name }

				});

			Debug.Log("Sent analytics.");

		}
}
