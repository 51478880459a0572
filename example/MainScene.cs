/*
 * Builds scene "main" in code: it creates each GameObject with its components, parents it, and
 * sets the fields and button listeners that the scripts read. Build runs in a fixed order. Image
 * targets come first, then the cameras and the prefab templates, then the Vehicles object with one
 * Vehicle child per vehicle, the UI canvas with three nested PanelManagers, and the booking
 * object. The fields of Vehicles that point at these objects are set last. Target, AddVehicle and
 * Details build the groups that repeat. Every object is made through Make, either directly or
 * through Ui, Label and Touch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Vuforia;

/// <summary>
/// Scene "main" as the engine would load it: every object, component, name and button wiring that
/// the scripts look up. Art is a blank placeholder.
/// </summary>
public static class MainScene
{
    /// <summary>
    /// Given to SendEmailAsync.smtpPort below, in place of that component's default of 25.
    /// </summary>
    public const int SmtpPort = 2525;

    public static void Build()
    {
        // Made before anything else, so Reporter is the first root in scene order.
        Make("Reporter", null, typeof(Reporter), typeof(ReporterGUI));
        // Each vehicle's renderer shares the one Paint material, which is also the colour button's
        // targetMaterial. Blank is shared by the logo, each scenery and the 360 sphere.
        Material paint = new Material { name = "Paint" };
        Material blank = new Material { name = "Blank" };

        // Image targets come before the Vehicles object, so their handlers register first.
        GameObject coupeTarget = Target("Coupe", true, paint, blank);
        // Only Coupe passes true, so only Coupe's Animator sits under an extra Pivot object.
        GameObject estateTarget = Target("Estate", false, paint, blank);
        GameObject cargoTarget = Target("Cargo", false, paint, blank);
        GameObject folderTarget = Make("CoupeFolderTarget", null, typeof(CylinderTargetBehaviour), typeof(ImitateCustomTrackableEventHandler));
        folderTarget.GetComponent<CylinderTargetBehaviour>().TrackableName = "CoupeFolder";
        folderTarget.GetComponent<ImitateCustomTrackableEventHandler>().ImitateImageTarget = coupeTarget.GetComponent<CustomTrackableEventHandler>();
        GameObject logoTarget = Make("LogoTarget", null, typeof(CylinderTargetBehaviour), typeof(DefaultTrackableEventHandler));
        logoTarget.GetComponent<CylinderTargetBehaviour>().TrackableName = "Logo";
        GameObject logo = Make("Logo", logoTarget.transform, typeof(MeshRenderer), typeof(CapsuleCollider), typeof(RotateY));
        logo.GetComponent<MeshRenderer>().sharedMaterial = blank;
        logo.GetComponent<RotateY>().speed = 90f;

        GameObject arCamera = Make("ARCamera", null, typeof(DigitalEyewearBehaviour), typeof(DeviceTrackerBehaviour), typeof(CloudRecoBehaviour));
        Make("BackgroundPlane", arCamera.transform, typeof(BackgroundPlaneBehaviour));
        // Make with no component types gives an object that holds only its Transform.
        GameObject interiorCamera = Make("InteriorCamera", null);

        // Prefabs live under an inactive holder, so only their copies wake.
        Transform prefabs = Make("Prefabs", null).transform;
        prefabs.gameObject.SetActive(false);
        GameObject listItem = Ui("ListItem", prefabs);
        ((RectTransform)listItem.transform).sizeDelta = new Vector2(600, 100);
        Ui("Thumbnail", listItem.transform, typeof(Image));
        Label("TitleText", listItem.transform, "");
        Label("DescriptionText", listItem.transform, "");
        // A null action gives a Button with no listener.
        Touch("ButtonExterior", listItem.transform, null);
        Touch("ButtonInterior", listItem.transform, null);
        GameObject interior = Ui("PanelInterior360", prefabs);
        Make("360Sphere", interior.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>().sharedMaterial = blank;
        Touch("ButtonClose", interior.transform, null);
        // Host's "cloth Z" command moves the bounds of active Cloth objects only, so it never
        // reaches this inactive template.
        GameObject cloth = Make("Cloth", prefabs, typeof(Cloth), typeof(SkinnedMeshRenderer));
        GameObject colorButton = Ui("ColorButton", prefabs, typeof(FadeColor));
        ((RectTransform)colorButton.transform).sizeDelta = new Vector2(60, 60);
        FadeColor fade = colorButton.GetComponent<FadeColor>();
        fade.targetMaterial = paint;
        // The Button goes on the ColorButton object itself, with fade.startFade as its listener.
        Touch(colorButton, fade.startFade);
        Ui("FillImage", colorButton.transform, typeof(Image));

        GameObject vehiclesObject = Make("Vehicles", null, typeof(Vehicles));
        // SendEmailAsync.Awake looks this object up by the tag "Vehicles".
        vehiclesObject.tag = "Vehicles";
        Vehicles vehicles = vehiclesObject.GetComponent<Vehicles>();
        // The three calls fix the order of the children under Vehicles: Coupe, Estate, Cargo.
        // Coupe gets three paint colours, and the other two vehicles get two each.
        AddVehicle(vehicles, "Coupe", VehicleType.Car, "Coupe GT", "Two doors, two seats.", coupeTarget, new Color(1, 0, 0), new Color(1, 1, 1), new Color(0, 0, 1));
        AddVehicle(vehicles, "Estate", VehicleType.Car, "Estate", "Room for five and their luggage.", estateTarget, new Color(0, 0.5f, 0), new Color(0.25f, 0.25f, 0.25f));
        AddVehicle(vehicles, "Cargo", VehicleType.Van, "Cargo Van", "A van for every trade.", cargoTarget, new Color(1, 1, 1), new Color(0, 0, 0));

        Transform canvas = Ui("Canvas", null).transform;
        PanelManager main = Ui("MainPanels", canvas, typeof(PanelManager)).GetComponent<PanelManager>();
        main.gameObject.tag = "PanelManager";
        Transform listPanel = Ui("ListPanel", main.transform).transform;
        Transform arPanel = Ui("ARPanel", main.transform).transform;
        // Index 0 of main.panels is ListPanel and index 1 is ARPanel.
        main.panels = new List<Transform> { listPanel, arPanel };

        PanelManager sub = Ui("SubPanels", listPanel, typeof(PanelManager)).GetComponent<PanelManager>();
        Transform lists = Ui("Lists", sub.transform).transform;
        Ui("Spinner", lists, typeof(Rotate));
        // The order of the list is Lists, VanDetails, CarDetails. So the Back button's
        // navigateToPanel(0) in Details points at Lists.
        sub.panels = new List<Transform> { lists, Details("VanDetails", sub, vehicles), Details("CarDetails", sub, vehicles) };

        Transform dashboard = Ui("Dashboard", arPanel, typeof(AnimateObject)).transform;
        AnimateObject slide = dashboard.GetComponent<AnimateObject>();
        slide.offsetLocalPosition = new Vector3(0, 150, 0);
        slide.duration = 0.5f;
        slide.easing = Ease.Out;
        Touch("ButtonToggleDoors", dashboard, vehicles.toggleDoorsSelectedVehicle);
        Touch("ButtonResetCar", dashboard, vehicles.resetSelectedVehicleTestDrive);
        // The brake pedal gets a Button with no listener here.
        Touch("ButtonBrakePedal", dashboard, null);
        Button gasPedal = Touch("ButtonGasPedal", dashboard, null);
        // showSelectedVehicleScenery takes the Button itself, which a plain UnityAction cannot
        // pass, so a closure wraps it. The closure reads gasPedal only when clicked, by which time
        // the variable is set.
        gasPedal.onClick.AddListener(delegate { vehicles.showSelectedVehicleScenery(gasPedal); });

        Transform testDrive = Ui("TestDrive", arPanel).transform;
        PanelManager testDrivePanels = Ui("TestDrivePanels", testDrive, typeof(PanelManager)).GetComponent<PanelManager>();
        Transform findMarker = Ui("FindMarkerPanel", testDrivePanels.transform).transform;
        Label("HintText", findMarker, "Point the camera at the vehicle's folder.");
        Transform testDrivePanel = Ui("TestDrivePanel", testDrivePanels.transform).transform;
        Transform sending = Ui("SendingPanel", testDrivePanels.transform).transform;
        Ui("BusyIndicator", sending, typeof(Image), typeof(RotateZ));
        // Starts hidden. It is handed to Email as errorObject below.
        GameObject error = Label("ErrorText", sending, "Sorry, the booking could not be sent.").gameObject;
        error.SetActive(false);
        Transform sent = Ui("SentPanel", testDrivePanels.transform).transform;
        Changing(Label("SentText", sent, "Your test drive of the VEHICLE is booked."));
        // Index order is FindMarkerPanel 0, TestDrivePanel 1, SendingPanel 2, SentPanel 3.
        testDrivePanels.panels = new List<Transform> { findMarker, testDrivePanel, sending, sent };
        // Button comes from the component list rather than Touch, so it has no listener.
        Ui("ButtonInfo", testDrive, typeof(Button));
        Touch("ButtonInteriorView", arPanel, vehicles.showSelectedVehicleInterior);
        Touch("ButtonLeaveAR", arPanel, delegate { vehicles.disableVehicleAssets(true); });

        GameObject booking = Make("Booking", null, typeof(Email), typeof(SendEmailAsync));
        Email email = booking.GetComponent<Email>();
        SendEmailAsync sender = booking.GetComponent<SendEmailAsync>();
        // Email and SendEmailAsync share one object and hold references to each other.
        // SendEmailAsync.Update reports the finished send back through email.
        email.sendEmailAsync = sender;
        // Found by its name under SendingPanel, so renaming "BusyIndicator" above breaks this
        // lookup.
        email.busyIndicator = sending.FindChild("BusyIndicator").GetComponent<Image>();
        email.successPanel = sent;
        email.errorObject = error;
        sender.email = email;
        sender.smtpPort = SmtpPort;
        sender.fromAddress = "showroom@localhost";
        sender.toAddress = "bookings@localhost";
        Touch("ButtonBook", testDrivePanel, delegate { email.sendEmail("TestDrive"); });

        Make("App", null, typeof(QuitOnPause));

        // These fields are set only now, after every object they point at exists.
        vehicles.subPanelManager = sub;
        vehicles.testDrivePanelManager = testDrivePanels;
        vehicles.arCamera = arCamera;
        vehicles.interiorCamera = interiorCamera;
        // CarList and VanList are made here, so under Lists they follow Spinner.
        vehicles.carList = Ui("CarList", lists).transform;
        vehicles.vanList = Ui("VanList", lists).transform;
        vehicles.listItemOffset = 10;
        vehicles.prefabVehicleListItem = listItem;
        vehicles.prefabVehicleInterior = interior;
        vehicles.prefabVehicleCloth = cloth;
        vehicles.testDrivePanel = testDrivePanel;
        vehicles.dashboard = dashboard;
        vehicles.prefabColorButton = colorButton;
    }

    /// <summary>
    /// An image target with its vehicle, the vehicle's doors animator (under a Pivot when asked)
    /// and its scenery.
    /// </summary>
    private static GameObject Target(string name, bool pivot, Material paint, Material blank)
    {
        // Example with name "Coupe": it makes CoupeTarget, which tracks "Coupe". Under it go
        // CoupeVehicle, then CoupePivot with an Animator object named Coupe, and CoupeScenery.
        // AddVehicle later finds the collider through the name "CoupeVehicle".
        GameObject target = Make(name + "Target", null, typeof(CylinderTargetBehaviour), typeof(CustomTrackableEventHandler));
        target.GetComponent<CylinderTargetBehaviour>().TrackableName = name;
        GameObject vehicle = Make(name + "Vehicle", target.transform, typeof(AnimateObject), typeof(CarUserControl), typeof(Rigidbody), typeof(CapsuleCollider), typeof(MeshRenderer), typeof(AudioSource));
        vehicle.GetComponent<MeshRenderer>().sharedMaterial = paint;
        AnimateObject drive = vehicle.GetComponent<AnimateObject>();
        drive.offsetLocalPosition = new Vector3(0, 0, 300);
        drive.duration = 3f;
        drive.easing = Ease.InOut;
        Animator animator = Make(name, pivot ? Make(name + "Pivot", vehicle.transform).transform : vehicle.transform, typeof(Animator)).GetComponent<Animator>();
        // Starting from Coupe_DoorsClosed, IsDoorClosed set to true moves the animator to
        // Coupe_DoorsOpened. Set to false, it moves back. Any other pair matches no transition.
        animator.state = name + "_DoorsClosed";
        animator.AddTransition(name + "_DoorsClosed", "IsDoorClosed", true, name + "_DoorsOpened");
        animator.AddTransition(name + "_DoorsOpened", "IsDoorClosed", false, name + "_DoorsClosed");
        GameObject scenery = Make(name + "Scenery", target.transform, typeof(AnimateObject), typeof(MeshRenderer));
        scenery.GetComponent<MeshRenderer>().sharedMaterial = blank;
        AnimateObject road = scenery.GetComponent<AnimateObject>();
        // The scenery's offset mirrors the vehicle's +300 on z. It runs for the same 3 seconds but
        // keeps the default easing.
        road.offsetLocalPosition = new Vector3(0, 0, -300);
        road.duration = 3f;
        return target;
    }

    private static void AddVehicle(Vehicles vehicles, string name, VehicleType type, string prettyName, string description, GameObject target, params Color[] colors)
    {
        Vehicle vehicle = Make(name, vehicles.transform, typeof(Vehicle)).GetComponent<Vehicle>();
        vehicle.type = type;
        vehicle.prettyName = prettyName;
        vehicle.description = description;
        vehicle.thumbnail = new Sprite();
        vehicle.interior360 = new Texture { name = name + "Interior" };
        vehicle.colors = colors;
        vehicle.imageTarget = target;
        // Depends on the naming in Target: name + "Vehicle" must be a direct child of the target.
        vehicle.capsuleColliders = new[] { target.transform.FindChild(name + "Vehicle").GetComponent<CapsuleCollider>() };
        // For "Coupe" the address ends in "/coupe.pdf".
        vehicle.folderUrl = "https://example.com/folders/" + name.ToLower() + ".pdf";
    }

    /// <summary>
    /// A details panel of the sub panels: its text, show, folder and back buttons.
    /// </summary>
    private static Transform Details(string name, PanelManager sub, Vehicles vehicles)
    {
        Transform panel = Ui(name, sub.transform).transform;
        Changing(Label("DetailsText", panel, "All about the VEHICLE."));
        // showSelectedVehicle is added first, so on a click it runs before sendAnalytics.
        Button show = Touch("ButtonShowVehicle", panel, vehicles.showSelectedVehicle);
        SendAnalytics analytics = show.gameObject.AddComponent<SendAnalytics>();
        analytics.customEventName = "ShowVehicle";
        analytics.eventInfo = "vehicles";
        show.onClick.AddListener(analytics.sendAnalytics);
        Touch("ButtonFolder", panel, vehicles.openFolderUrl);
        // Index 0 of sub.panels is Lists.
        Touch("ButtonBack", panel, delegate { sub.navigateToPanel(0); });
        // Each details panel starts inactive.
        panel.gameObject.SetActive(false);
        return panel;
    }

    private static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null)
        {
            // Passing false keeps the local position, rotation and scale unchanged under the new
            // parent. A null parent leaves the object a root.
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    private static GameObject Ui(string name, Transform parent, params Type[] components)
    {
        // Prepend puts RectTransform first even when no other types are given. The GameObject
        // constructor then builds a RectTransform instead of a plain Transform.
        return Make(name, parent, components.Prepend(typeof(RectTransform)).ToArray());
    }

    private static Text Label(string name, Transform parent, string text)
    {
        Text label = Ui(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    private static void Changing(Text text)
    {
        text.gameObject.AddComponent<ChangeText>().textMarker = "VEHICLE";
    }

    private static Button Touch(string name, Transform parent, UnityAction action)
    {
        return Touch(Ui(name, parent), action);
    }

    private static Button Touch(GameObject go, UnityAction action)
    {
        Button button = go.AddComponent<Button>();
        // Callers may still add listeners afterwards, as the gas pedal and the show button do.
        if (action != null)
        {
            button.onClick.AddListener(action);
        }
        return button;
    }
}
