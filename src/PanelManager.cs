using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This UI Panel Manager allows developers to manage a stack of panels (any UI/GameObject
/// </summary>

public class PanelManager : MonoBehaviour {

	[Tooltip ("The panel index that will be enabled on start.")]
	public int debugStartingPanel = 0;

	// Transforms can be used as a stack or list of panels to be managed by this PanelManager.
	public List<Transform> panels;

	public int currentPanelIndex { get; private set;	}
	public int lastPanelIndex { get; private set;	}

	/// <summary>
	/// Index 0 is the panel that OnEnable shows first.
	/// </summary>
	public PanelManager ()
	{
		currentPanelIndex = 0;
		lastPanelIndex = 0;
	}

	// This method ensures that a warning is given if the list of panels is empty.
	public void Awake ()
	{
		// With an empty list, OnEnable's final log line also fails when it reads panels[0].
		if (panels.Count == 0)
			Debug.LogError ("No panels in " + name + "!");
	}

	// This method ensures that the correct panel in the stack is activated when this GameObject is enabled.
	public void OnEnable ()
	{
		// After enabling, exactly one panel is active. Empty entries are reported with a 1-based
		// number. After disableAllPanels no panel is current, so enabling starts again at panel 0.
		if (currentPanelIndex < 0)
			currentPanelIndex = lastPanelIndex = 0;
		for (int i = 0; i < panels.Count; i++) {
			if (panels [i]) {
				if (i == currentPanelIndex)
					panels [i].gameObject.SetActive (true);
				else
					panels [i].gameObject.SetActive (false);
			} else
				Debug.LogError ("Error: '" + name + "' could not navigate to panel " + (i + 1) + ": it is empty!");
		}

		Debug.Log (name + " Enabled -> activating panel: " + panels [currentPanelIndex].name + " [ID:" + currentPanelIndex + "]");
	}

	// Navigates to the next panel in the stack.
	public void gotoNextPanel ()
	{
		// There is no wrap-around: on the last panel, this call only logs a warning.
		if (currentPanelIndex < panels.Count - 1) {
			// Records the panel being left so gotoLastPanel can return to it.
			lastPanelIndex = currentPanelIndex;
			panels [currentPanelIndex].gameObject.SetActive (false);
			currentPanelIndex++;
			panels [currentPanelIndex].gameObject.SetActive (true);

			Debug.Log (name + " gotoNextPanel: " + panels [currentPanelIndex].name + " [ID:" + currentPanelIndex + "]");

		} else
			Debug.LogWarning ("Warning: Could not navigate to the next panel: '" + name + " is already at its last panel!");
	}

	// Navigates to the previous panel in the stack.
	public void gotoPreviousPanel ()
	{
		
		if (currentPanelIndex > 0) {
			lastPanelIndex = currentPanelIndex;
			panels [currentPanelIndex].gameObject.SetActive (false);
			currentPanelIndex--;
			panels [currentPanelIndex].gameObject.SetActive (true);
			Debug.Log (name + " gotoPreviousPanel: " + panels [currentPanelIndex].name + " [ID:" + currentPanelIndex + "]");
		} else
			Debug.LogWarning ("Warning: Could not navigate to the previous panel: '" + name + "' is already at its first panel!");
	}

	// Navigates back to the last panel that was opened.
	public void gotoLastPanel ()
	{
		// lastPanelIndex is not updated here, so a second call right after the first finds both
		// indices equal and only warns.
		if (currentPanelIndex != lastPanelIndex) {
			currentPanelIndex = lastPanelIndex;
			for (int i = 0; i < panels.Count; i++) {
				if (i == currentPanelIndex)
					panels [i].gameObject.SetActive (true);
				else
					panels [i].gameObject.SetActive (false);
			}

			Debug.Log (name + " gotoLastPanel: " + panels [currentPanelIndex].name + " [ID:" + currentPanelIndex + "]");
		} else
			Debug.LogWarning ("Warning: '" + name + "' could not navigate back to the last panel: last panel is the same as current panel.");
	}

	// Navigates to a specific panel.
	public void navigateToPanel (Transform panel)
	{
		// Matching is by reference. If a panel appears twice, the first index is used.
		if (panels.Contains (panel)) {
			navigateToPanel (panels.IndexOf (panel));	
		} else
			Debug.LogError ("Error: '" + name + "' could not navigate to panel '" + panel.name + "': panel not found.");
	}

	// Navigates to a panel by index.
	// The index indicates where in the Panels list that the panel is placed. The list is ordered based on how the transforms are dragged into the inspector list. 
	public void navigateToPanel (int index)
	{
		// Unlike the other navigation methods, a bad index throws instead of logging.
		if (index >= 0 && index < panels.Count) {
			for (int i = 0; i < panels.Count; i++) {
				if (i == index) {
					// Set even when the index equals the current panel, which makes gotoLastPanel
					// a no-op afterwards.
					lastPanelIndex = currentPanelIndex;
					currentPanelIndex = i;
				}
				else {
					panels [i].gameObject.SetActive (false);
				}
			}
			panels [currentPanelIndex].gameObject.SetActive (true);
			Debug.Log (name + " navigateToPanel: " + panels [currentPanelIndex].name + " [ID:" + currentPanelIndex + "]");
		} else
			throw new IndexOutOfRangeException ("Error: Could not navigate to panel index '" + index + "'. Must be between 0 and " + panels.Count);
	}

	/// <summary>
	/// Disables all panels.
	/// </summary>
	public void disableAllPanels() {
		foreach(Transform panel in panels) {
			panel.gameObject.SetActive(false);
		}
		// -1 means no panel is shown. QuitOnPause only reloads when the index is above 0, so it
		// leaves this state alone.
		currentPanelIndex = -1;
		lastPanelIndex = -1;
		
		Debug.Log("Disabled all panels of '" + name + "'.");
	}

}
