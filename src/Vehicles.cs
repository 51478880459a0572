/*
 * Builds and drives the vehicle showroom for an AR app using Vuforia image targets. Awake finds
 * the main panel manager by tag. Start then gathers a Vehicle from each child of this object and
 * sets up each car and van: an interior 360 panel, a list item, dashboard colour buttons and an
 * animator reference. Start also registers this object as the tracking handler for each of those
 * image targets, then hides every vehicle asset. A selectVehicle overload must set selectedVehicle
 * before the show, toggle, reset and open methods are called. showSelectedVehicle spawns a cloth
 * over the car, and a coroutine checks it every frame; once it has slid far enough, the coroutine
 * destroys it and unlocks the dashboard controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vuforia;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// List of IxraFen vehicles, contains the vehicle details and activates vehicle appropriately.
/// </summary>
public class Vehicles : MonoBehaviour, ITrackableEventHandler
{
    [Tooltip("Sub Panel Manager GameObject reference.")]
    public PanelManager subPanelManager;
    [Tooltip("Test Drive Panel Manager GameObject reference.")]
    public PanelManager testDrivePanelManager;
    [Tooltip("Vuforia ARCamera GameObject reference.")]
    public GameObject arCamera;
    [Tooltip("Interior 360 camera GameObject reference.")]
    public GameObject interiorCamera;
    [Tooltip("Car List Transform reference, will contain instantiated car list items.")]
    public Transform carList;
    [Tooltip("Van List Transform reference, will contain instantiated van list items.")]
    public Transform vanList;
    /// <summary>
    /// Used both as the vertical gap between list items and as the horizontal gap between dashboard
    /// colour buttons.
    /// </summary>
    [Tooltip("List items vertical offset in pixels.")]
    public int listItemOffset;
    [Tooltip("Prefab that will be used to instantiate vehicles in the vehicle list.")]
    public GameObject prefabVehicleListItem;
    [Tooltip("Prefab that will be used to instantiate interior 360 spheres of vehicles.")]
    public GameObject prefabVehicleInterior;
    [Tooltip("Prefab that will be used to instantiate cloth used to reveal the vehicle.")]
    public GameObject prefabVehicleCloth;
    [Tooltip("Panel to navigate to after selecting that you have the folder.")]
    public Transform testDrivePanel;
    [Tooltip("Dashboard Transform reference, will contain instantiated color buttons.")]
    public Transform dashboard;
    [Tooltip("Prefab that will be used to instantiate vehicle color buttons on the Dashboard UI.")]
    public GameObject prefabColorButton;

    /// <summary>
    /// Dynamic list of vehicles.
    /// </summary>
    private List<Vehicle> vehicles;
    /// <summary>
    /// Found by tag in Awake. It receives every interior panel and handles navigation between the
    /// top-level panels.
    /// </summary>
    private PanelManager mainPanelManager;
    /// <summary>
    /// Contains a reference to the selected vehicle.
    /// </summary>
    public Vehicle selectedVehicle
    {
        get;
        // Only the selectVehicle overloads assign this. It stays null until one of them runs, and
        // showSelectedVehicle and openFolderUrl throw while it is null.
        private set;
    }

    public void Awake()
    {
        // Awake runs before Start, so this reference exists when initVehicle parents the interior
        // panels under it. The scene needs an object tagged PanelManager.
        mainPanelManager = GameObject.FindGameObjectWithTag("PanelManager").GetComponent<PanelManager>();
    }

    // Use this for initialization
    void Start()
    {
        // Vehicles are added in child order, so each vehicle's index equals its position in this
        // list. openFolderUrl relies on that.
        vehicles = new List<Vehicle>();
        List<Vehicle> carVehicles = new List<Vehicle>();
        List<Vehicle> vanVehicles = new List<Vehicle>();

        for (int i = 0; i < transform.childCount; i++)
        {
            // Every direct child needs a Vehicle component, or setIndex is called on null.
            Vehicle v = transform.GetChild(i).GetComponent<Vehicle>();
            v.setIndex(i);
            vehicles.Add(v);

            // Vehicles of any other type are kept in the list but never initialized, so they have
            // no list item, interior or colour buttons.
            if (v.type == VehicleType.Car)
            {
                carVehicles.Add(v);
            }
            else if (v.type == VehicleType.Van)
            {
                vanVehicles.Add(v);
            }
        }

        // Cars and vans are counted separately, so the index is a position within each list. For
        // example, the second van gets 1 and sits one row down in the van list, however many cars
        // there are.
        for (int i = 0; i < carVehicles.Count; i++)
        {
            // Every car and van image target reports to this single handler, so
            // OnTrackableStateChanged fires for any of them.
            registerTrackableEventHandler(carVehicles[i].imageTarget.GetComponent<TrackableBehaviour>());
            initVehicle(carVehicles[i], i);
        }

        for (int i = 0; i < vanVehicles.Count; i++)
        {
            registerTrackableEventHandler(vanVehicles[i].imageTarget.GetComponent<TrackableBehaviour>());
            initVehicle(vanVehicles[i], i);
        }

        // Hides all vehicle assets and resets the UI after setup. No cloth exists yet, so false is
        // passed.
        disableVehicleAssets(false);
    }

    /// <summary>
    /// Registery of event handlers.
    /// Serves as a central listener for ImageTarget.
    /// </summary>
    private void registerTrackableEventHandler(TrackableBehaviour trackableBehaviour)
    {
        // Targets without a TrackableBehaviour are skipped.
        if (trackableBehaviour)
        {
            trackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }

    /// <summary>
    /// Initializes a Vehicle instance into the list UI and interior 360 camera.
    /// </summary>
    /// <param name="vehicle">Vehicle to be initialized.</param>
    /// <param name="index">Vehicle index value in the Vehicles list.</param>
    private void initVehicle(Vehicle vehicle, int index)
    {
        /* Initialize vehicle interior 360 */
        GameObject vehicleInterior = Instantiate(prefabVehicleInterior);
        vehicleInterior.name = "PanelInterior360_" + vehicle.name;
        vehicleInterior.transform.SetParent(mainPanelManager.transform, false);
        // Registering the panel lets the list item's interior button and
        // showSelectedVehicleInterior navigate to it by transform.
        mainPanelManager.panels.Add(vehicleInterior.transform);
        vehicleInterior.transform.FindChild("360Sphere").GetComponent<MeshRenderer>().material.mainTexture = vehicle.interior360;
        Button buttonVehicleInteriorClose = vehicleInterior.transform.FindChild("ButtonClose").GetComponent<Button>();
        // Closing the interior restores the AR camera and returns to the panel shown before.
        buttonVehicleInteriorClose.onClick.AddListener(delegate
        {
            arCamera.SetActive(true);
            interiorCamera.SetActive(false);
            mainPanelManager.gotoLastPanel();
        });
        vehicle.setInterior(vehicleInterior);

        /* Initialize vehicle into list UI */
        GameObject vehicleListItem = Instantiate(prefabVehicleListItem);
        vehicleListItem.name = "ListItem_" + vehicle.name;
        // Start passes only cars and vans, so this branch only guards other inputs.
        if (vehicle.type == VehicleType.None)
        {
            throw new ArgumentException("Could not initialize vehicle '" + vehicle.name + "', it doesn't have a type.");
        }
        else if (vehicle.type == VehicleType.Car)
        {
            vehicleListItem.transform.SetParent(carList, false);
        }
        else if (vehicle.type == VehicleType.Van)
        {
            vehicleListItem.transform.SetParent(vanList, false);
        }
        RectTransform listItemRT = vehicleListItem.transform as RectTransform;
        // Stacks items downward. For example, with a 100 px item height and a 10 px offset, index
        // 2 sits at y = (100 + 10) * -2 = -220.
        listItemRT.anchoredPosition = new Vector2(0, (listItemRT.sizeDelta.y + listItemOffset) * -index);
        vehicleListItem.transform.FindChild("Thumbnail").GetComponent<Image>().sprite = vehicle.thumbnail;
        vehicleListItem.transform.FindChild("TitleText").GetComponent<Text>().text = "IxraFen " + vehicle.prettyName;
        vehicleListItem.transform.FindChild("DescriptionText").GetComponent<Text>().text = vehicle.description;
        Button buttonVehicleListItemExterior = vehicleListItem.transform.FindChild("ButtonExterior").GetComponent<Button>();
        // Selects the vehicle, then moves the sub panel forward from its current index: two panels
        // for a car, one for a van. From panel 1, a car goes to 3 and a van to 2.
        buttonVehicleListItemExterior.onClick.AddListener(delegate
        {
            // This resolves to the selectVehicle(Vehicle) overload.
            selectVehicle(vehicle);

            if (vehicle.type == VehicleType.Car)
            {
                subPanelManager.navigateToPanel(subPanelManager.currentPanelIndex + 2);
            }
            else if (vehicle.type == VehicleType.Van)
            {
                subPanelManager.navigateToPanel(subPanelManager.currentPanelIndex + 1);
            }
        });
        Button buttonVehicleListItemInterior = vehicleListItem.transform.FindChild("ButtonInterior").GetComponent<Button>();
        // Moves the interior camera to the sphere's centre so the 360 texture surrounds it.
        buttonVehicleListItemInterior.onClick.AddListener(delegate
        {
            interiorCamera.SetActive(true);
            arCamera.SetActive(false);
            interiorCamera.transform.position = vehicleInterior.transform.FindChild("360Sphere").transform.position;
            mainPanelManager.navigateToPanel(vehicleInterior.transform);
        });

        // Initialize Dashboard color buttons
        for (int i = 0; i < vehicle.colors.Length; i++)
        {
            GameObject colorButton = Instantiate(prefabColorButton);
            colorButton.name = "ColorButton" + i + "_" + vehicle.name;
            colorButton.GetComponent<FadeColor>().color = vehicle.colors[i];
            colorButton.transform.FindChild("FillImage").GetComponent<Image>().color = vehicle.colors[i];
            vehicle.addColorButton(colorButton);

            // Only the first colour's button runs changeColor at setup, and disableVehicleAssets
            // repeats this for its reset.
            if (i == 0)
            {
                colorButton.GetComponent<FadeColor>().changeColor();
            }

            // Every vehicle's buttons share the dashboard at the same positions. Only the selected
            // vehicle's buttons are switched on by showSelectedVehicle.
            colorButton.transform.SetParent(dashboard.transform, false);
            RectTransform buttonRT = colorButton.transform as RectTransform;
            // For example, with a 50 px button width and a 10 px offset, button 3 sits at x = (50
            // + 10) * 3 = 180.
            buttonRT.anchoredPosition = new Vector2((buttonRT.sizeDelta.x + listItemOffset) * i, 0); 
        }

        // Initialize vehicle animator
        var mainVehicle = vehicle.imageTarget.transform.FindChild(vehicle.name + "Vehicle");
        // The Animator sits on a child named after the vehicle. That child is found either under
        // the name+"Pivot" node, when it exists, or directly under the name+"Vehicle" node.
        var mainVehiclePivot = mainVehicle.FindChild(vehicle.name + "Pivot");
        if (mainVehiclePivot == null)
        {
            mainVehiclePivot = mainVehicle.FindChild(vehicle.name);
        }
        else
        {
            mainVehiclePivot = mainVehiclePivot.FindChild(vehicle.name);
        }
        // toggleDoorsSelectedVehicle reads and drives this animator.
        vehicle.setAnimator(mainVehiclePivot.GetComponent<Animator>());
    }

    /// <summary>
    /// Any registered target can trigger this. The branches therefore check the selected vehicle's
    /// own CustomTrackableEventHandler.isFound rather than whose status changed.
    /// </summary>
    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED ||
            newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            if (selectedVehicle != null && selectedVehicle.imageTarget.GetComponent<CustomTrackableEventHandler>().isFound)
            {
                if (selectedVehicle.clothObject != null)
                {
                    selectedVehicle.clothObject.SetActive(true);
                    // Waits 2 seconds, then starts polling the selected vehicle's current cloth.
                    StartCoroutine(waitAndDisableCloth(2f));
                }

                testDrivePanelManager.navigateToPanel(testDrivePanel);
            }
            else
            {
                // Returns to the first test drive panel when another target is seen while the
                // selected one is not found.
                if (testDrivePanelManager.currentPanelIndex != 0)
                {
                    testDrivePanelManager.navigateToPanel(0);
                }
            }
        }
        else if (selectedVehicle == null || !selectedVehicle.imageTarget.GetComponent<CustomTrackableEventHandler>().isFound)
        {
            // Another vehicle's target leaving changes nothing while the selected one is found.
            if (selectedVehicle != null && selectedVehicle.clothObject != null)
            {
                selectedVehicle.clothObject.GetComponent<Cloth>().enabled = false;
                selectedVehicle.clothObject.GetComponent<Cloth>().enabled = true;
            }

            // Only panel 1 is sent back to panel 0. Other test drive panels stay as they are.
            if (testDrivePanelManager.currentPanelIndex == 1 && testDrivePanelManager != null)
            {
                testDrivePanelManager.navigateToPanel(0);
            }
        }
    }

    /// <summary>
    /// Reset the selected vehicle transform to (0,0,0), (0,0,0,0), and Rigidbody velocity to (0,0,0).
    /// </summary>
    public void resetSelectedVehicleTestDrive()
    {
        // Sets the world-space position and rotation, not the local ones. The "Vehicle" child must
        // carry a Rigidbody.
        var mainVehicle = selectedVehicle.imageTarget.transform.FindChild(selectedVehicle.name + "Vehicle");
        mainVehicle.position = Vector3.zero;
        mainVehicle.rotation = Quaternion.identity;
        mainVehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }

    /// <summary>
    /// Sets all vehicles to false by their gameObject.
    /// </summary>
    public void disableVehicleAssets(bool destroyCloth)
    {
        // Always returns to the AR camera view.
        arCamera.SetActive(true);
        interiorCamera.SetActive(false);

        dashboard.GetComponent<AnimateObject>().resetToOriginalTransform();
        
        // The info button is a sibling under the test drive panel manager's parent. It and the
        // four dashboard buttons stay locked until the cloth coroutine passes its -200 threshold.
        testDrivePanelManager.transform.parent.FindChild("ButtonInfo").gameObject.SetActive(false);
        dashboard.FindChild("ButtonToggleDoors").GetComponent<Button>().interactable = false;
        dashboard.FindChild("ButtonResetCar").GetComponent<Button>().interactable = false;
        dashboard.FindChild("ButtonBrakePedal").GetComponent<Button>().interactable = false;
        dashboard.FindChild("ButtonGasPedal").GetComponent<Button>().interactable = false;

        foreach (Vehicle vehicle in vehicles)
        {
            var mainVehicle = vehicle.imageTarget.transform.FindChild(vehicle.name + "Vehicle");
            mainVehicle.GetComponent<AnimateObject>().resetToOriginalTransform();
            // Driving input stays off until disableClothAndEnableUserControls turns it back on.
            mainVehicle.GetComponent<UnityStandardAssets.Vehicles.Car.CarUserControl>().enabled = false;
            mainVehicle.gameObject.SetActive(false);

            var vehicleScenery = vehicle.imageTarget.transform.FindChild(vehicle.name + "Scenery");
            vehicleScenery.GetComponent<AnimateObject>().resetToOriginalTransform();
            vehicleScenery.gameObject.SetActive(false);
            
            // Start passes false, and other callers can pass true to remove a leftover cloth.
            if (destroyCloth && vehicle.clothObject != null)
            {
                Destroy(vehicle.clothObject);
            }

            // Reset dashboard colors. A vehicle that was never initialized has no colour buttons.
            if (vehicle.colorButtons.Count > 0)
            {
                vehicle.colorButtons[0].GetComponent<FadeColor>().changeColor();
            }
            foreach (GameObject colorButton in vehicle.colorButtons)
            {
                colorButton.SetActive(false);
            }
        }

        // Both panel managers return to their first panel.
        subPanelManager.navigateToPanel(0);
        mainPanelManager.navigateToPanel(0);
    }

    public void showSelectedVehicle()
    {
        // With no selection, this throws NullReferenceException.
        if (selectedVehicle != null)
        {
            interiorCamera.SetActive(false);
            arCamera.SetActive(true);
            Debug.Log("Showing selected vehicle: '" + selectedVehicle.name + "'.");
            var mainVehicle = selectedVehicle.imageTarget.transform.FindChild(selectedVehicle.name + "Vehicle");
            mainVehicle.gameObject.SetActive(true);

            var vehicleScenery = selectedVehicle.imageTarget.transform.FindChild(selectedVehicle.name + "Scenery");
            vehicleScenery.gameObject.SetActive(true);

            // A new cloth is created on each call. It collides with the vehicle's capsule
            // colliders and hangs under the image target.
            GameObject vehicleCloth = Instantiate(prefabVehicleCloth);
            vehicleCloth.name = selectedVehicle.name + "Cloth";
            vehicleCloth.GetComponent<Cloth>().capsuleColliders = selectedVehicle.capsuleColliders;
            vehicleCloth.transform.SetParent(selectedVehicle.imageTarget.transform, false);
            selectedVehicle.setCloth(vehicleCloth);
            // If the target is not found yet, the cloth stays inactive until
            // OnTrackableStateChanged activates it.
            vehicleCloth.SetActive(selectedVehicle.imageTarget.GetComponent<CustomTrackableEventHandler>().isFound);

            // Polling starts at once and continues each frame while the cloth exists.
            StartCoroutine(disableClothAndEnableUserControls(vehicleCloth));

            foreach (GameObject colorButton in selectedVehicle.colorButtons)
            {
                colorButton.SetActive(true);
            }

            if (selectedVehicle.imageTarget.GetComponent<CustomTrackableEventHandler>().isFound)
            {
                testDrivePanelManager.navigateToPanel(testDrivePanel);
            }
            else
            {
                testDrivePanelManager.navigateToPanel(0);
            }

            // The main panel manager advances by exactly one panel.
            mainPanelManager.gotoNextPanel();
        }
        else
        {
            throw new NullReferenceException("Error: Could not show selected vehicle, it is null.");
        }
    }

    public void showSelectedVehicleInterior()
    {
        interiorCamera.SetActive(true);
        arCamera.SetActive(false);
        // Stops any cloth polling or pending 2-second wait, so controls are not unlocked while the
        // interior is shown.
        StopAllCoroutines();
        interiorCamera.transform.position = selectedVehicle.interiorObject.transform.FindChild("360Sphere").transform.position;
        testDrivePanelManager.navigateToPanel(0);
        mainPanelManager.navigateToPanel(selectedVehicle.interiorObject.transform);
    }

    public void toggleDoorsSelectedVehicle()
    {
        // Reads layer 0. If the animator is in neither named state, for example mid-transition,
        // nothing changes.
        if (selectedVehicle.animator.GetCurrentAnimatorStateInfo(0).IsName(selectedVehicle.name + "_DoorsClosed"))
        {
            Debug.Log("Opening " + selectedVehicle.prettyName + " doors");
            selectedVehicle.animator.SetBool("IsDoorClosed", true);
        }
        else if (selectedVehicle.animator.GetCurrentAnimatorStateInfo(0).IsName(selectedVehicle.name + "_DoorsOpened"))
        {
            Debug.Log("Closing " + selectedVehicle.prettyName + " doors");
            selectedVehicle.animator.SetBool("IsDoorClosed", false);
        }
    }

    public void showSelectedVehicleScenery(Button button)
    {
        // Does nothing while the given button is not interactable.
        if (button.interactable)
        {
            AnimateObject vehicleScenery = selectedVehicle.imageTarget.transform.FindChild(selectedVehicle.name + "Scenery").GetComponent<AnimateObject>();
            // Each animation starts only once: a finished or running animation is left alone.
            if (!vehicleScenery.finishedAnimating && !vehicleScenery.isAnimating)
            {
                vehicleScenery.startLocalAnimation();
            }

            AnimateObject mainVehicle = selectedVehicle.imageTarget.transform.FindChild(selectedVehicle.name + "Vehicle").GetComponent<AnimateObject>();
            if (!mainVehicle.finishedAnimating && !mainVehicle.isAnimating)
            {
                mainVehicle.startLocalAnimation();
            }
        }
    }

    private IEnumerator disableClothAndEnableUserControls(GameObject vehicleCloth)
    {
        // Each pass waits for the end of the frame, so the cloth is checked once per frame.
        yield return new WaitForEndOfFrame();
        if (vehicleCloth != null)
        {
            // At or below -125 on the cloth mesh's local bounds centre z, the dashboard animation
            // starts once. For example, z = -150 starts the dashboard and polling continues.
            if (vehicleCloth.GetComponent<SkinnedMeshRenderer>().localBounds.center.z <= -125)
            {
                var dashboardAnimation = dashboard.GetComponent<AnimateObject>();
                if (!dashboardAnimation.finishedAnimating && !dashboardAnimation.isAnimating)
                {
                    dashboardAnimation.startLocalAnimation();
                }
            }

            // At or below -200, for example z = -210, driving and the dashboard buttons are
            // unlocked and the cloth is removed.
            if (vehicleCloth.GetComponent<SkinnedMeshRenderer>().localBounds.center.z <= -200)
            {
                selectedVehicle.imageTarget.transform.FindChild(selectedVehicle.name + "Vehicle").GetComponent<UnityStandardAssets.Vehicles.Car.CarUserControl>().enabled = true;
                testDrivePanelManager.transform.parent.FindChild("ButtonInfo").gameObject.SetActive(true);

                dashboard.FindChild("ButtonToggleDoors").GetComponent<Button>().interactable = true;
                dashboard.FindChild("ButtonResetCar").GetComponent<Button>().interactable = true;
                dashboard.FindChild("ButtonBrakePedal").GetComponent<Button>().interactable = true;
                dashboard.FindChild("ButtonGasPedal").GetComponent<Button>().interactable = true;

                Destroy(vehicleCloth);
                // Clearing the reference keeps OnTrackableStateChanged from reactivating the
                // destroyed cloth.
                selectedVehicle.setCloth(null);
                Debug.Log("Deleted cloth and enabled user controls.");
            }
            else
            {
                // Polling continues by starting a new coroutine rather than looping. A destroyed
                // cloth makes the null check end the chain.
                StartCoroutine(disableClothAndEnableUserControls(vehicleCloth));
            }
        }
    }

    private IEnumerator waitAndDisableCloth(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        // The cloth is read after the wait, so whatever cloth is current then gets polled. A null
        // cloth ends the poll at once.
        StartCoroutine(disableClothAndEnableUserControls(selectedVehicle.clothObject));
    }

    /// <summary>
    /// Select a vehicle by its index value assocaited with the instance.
    /// Will trigger IndexOutOfRangeException if the index is out of bounds.
    /// </summary>
    /// <param name="vehicleIndex">Index value of the vehicle instance.</param>
    public void selectVehicle(int vehicleIndex)
    {
        // Linear search, and the first match wins.
        foreach (Vehicle vehicle in vehicles)
        {
            if (vehicle.index == vehicleIndex)
            {
                selectedVehicle = vehicle;
                return;
            }
        }

        throw new IndexOutOfRangeException("Error: vehicleIndex '" + vehicleIndex + "' not found.");
    }

    /// <summary>
    /// Select a vehicle value by its name.
    /// Will trigger ArgumentException if the name is not found.
    /// </summary>
    /// <param name="vehicleName">Name of the vehicle.</param>
    public void selectVehicle(string vehicleName)
    {
        foreach (Vehicle vehicle in vehicles)
        {
            // The match is exact and case-sensitive. A null name matches nothing and throws
            // ArgumentException.
            if (vehicle.name.Equals(vehicleName))
            {
                selectedVehicle = vehicle;
                return;
            }
        }

        throw new ArgumentException("Error: vehicleName '" + vehicleName + "' not found.");
    }

    /// <summary>
    /// Select a vehicle value by its actual GameObject.
    /// Will trigger ArgumentException if the object is not found.
    /// </summary>
    /// <param name="vehicleObject">GameObject to search for.</param>
    public void selectVehicle(GameObject vehicleObject)
    {
        foreach (Vehicle vehicle in vehicles)
        {
            // Matches the GameObject that the Vehicle component sits on.
            if (vehicle.gameObject.Equals(vehicleObject))
            {
                selectedVehicle = vehicle;
                return;
            }
        }

        throw new ArgumentException("Error: vehicleObject '" + vehicleObject + "' not found.");
    }

    /// <summary>
    /// Select a vehicle value by its Vehicle component.
    /// Will trigger ArgumentException if the object is not found.
    /// </summary>
    /// <param name="vehicleComponent">Vehicle component to search for.</param>
    public void selectVehicle(Vehicle vehicleComponent)
    {
        foreach (Vehicle vehicle in vehicles)
        {
            // Compares the Vehicle component on each listed vehicle's object.
            if (vehicle.gameObject.GetComponent<Vehicle>().Equals(vehicleComponent))
            {
                selectedVehicle = vehicle;
                return;
            }
        }

        throw new ArgumentException("Error: vehicleComponent '" + vehicleComponent + "' not found.");
    }

    public void openFolderUrl()
    {
        if (selectedVehicle != null)
        {
            // Because index equals list position, this resolves to the selected vehicle itself.
            vehicles[selectedVehicle.index].openFolderUrl();
        }
        else
        {
            throw new NullReferenceException("Error: Could not open folder url, selected vehicle is null.");
        }
    }

}
