using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using netDumbster.smtp;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Vuforia;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs, each from its start in scene "main" of the example, as the program runs it.
/// </summary>
public class ShowroomTests : IDisposable
{
    private readonly List<string> log = new List<string>();
    private readonly Vehicles vehicles;
    private readonly Vehicle coupe, estate, cargo;

    public ShowroomTests()
    {
        Application.logMessageReceived += Collect;
        Host.Start();
        vehicles = GameObject.FindGameObjectWithTag("Vehicles").GetComponent<Vehicles>();
        coupe = vehicles.transform.GetChild(0).GetComponent<Vehicle>();
        estate = vehicles.transform.GetChild(1).GetComponent<Vehicle>();
        cargo = vehicles.transform.GetChild(2).GetComponent<Vehicle>();
    }

    public void Dispose()
    {
        Application.logMessageReceived -= Collect;
    }

    private void Collect(string condition, string stackTrace, LogType type)
    {
        log.Add(type + ": " + condition);
    }

    private static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
    }

    private static bool Shown(string path)
    {
        return Host.Find<Transform>(path) != null;
    }

    private PanelManager MainPanels { get { return GameObject.FindGameObjectWithTag("PanelManager").GetComponent<PanelManager>(); } }
    private Transform Part(Vehicle v, string part) { return v.imageTarget.transform.FindChild(v.name + part); }
    private Button Dashboard(string name) { return vehicles.dashboard.FindChild(name).GetComponent<Button>(); }
    private Vector3 At(Vehicle v, string part) { return Part(v, part).localPosition; }

    private void ShowCoupe(string marker = "NOT_FOUND")
    {
        Run("click ListItem_Coupe/ButtonExterior", "click ButtonShowVehicle", "marker Coupe " + marker);
    }

    private void Reveal()
    {
        ShowCoupe("TRACKED");
        Run("cloth -210");
    }

    [Fact]
    public void StartUpListsCarsAndVansApartAndHidesEverything()
    {
        Assert.Equal(new[] { "ListItem_Coupe", "ListItem_Estate" }, new[] { 0, 1 }.Select(i => vehicles.carList.GetChild(i).name));
        Assert.Equal(1, vehicles.vanList.childCount);
        Assert.Equal(-110f, ((RectTransform)vehicles.carList.GetChild(1)).anchoredPosition.y);
        Assert.Equal(0f, ((RectTransform)vehicles.vanList.GetChild(0)).anchoredPosition.y);
        Transform item = vehicles.vanList.GetChild(0);
        Assert.EndsWith(" Cargo Van", item.FindChild("TitleText").GetComponent<Text>().text);
        Assert.Equal(cargo.description, item.FindChild("DescriptionText").GetComponent<Text>().text);
        Assert.Same(cargo.thumbnail, item.FindChild("Thumbnail").GetComponent<Image>().sprite);
        Assert.Contains(coupe.interiorObject.transform, MainPanels.panels);
        Assert.Same(estate.interior360, estate.interiorObject.transform.FindChild("360Sphere").GetComponent<MeshRenderer>().material.mainTexture);
        Assert.Equal(new[] { 0f, 70f, 140f }, coupe.colorButtons.Select(b => ((RectTransform)b.transform).anchoredPosition.x));
        Assert.Equal(cargo.colors[0], cargo.colorButtons[0].GetComponent<FadeColor>().targetMaterial.color);
        Assert.Equal("CoupePivot", coupe.animator.transform.parent.name);
        Assert.Equal("EstateVehicle", estate.animator.transform.parent.name);
        Assert.False(Part(coupe, "Vehicle").gameObject.activeSelf || Part(coupe, "Scenery").gameObject.activeSelf || coupe.colorButtons[0].activeSelf);
        Assert.False(Dashboard("ButtonGasPedal").interactable);
    }

    [Fact]
    public void AVehicleWithoutATypeIsKeptButNotListed()
    {
        SceneManager.LoadScene("main");
        GameObject.FindGameObjectWithTag("Vehicles").transform.GetChild(1).GetComponent<Vehicle>().type = VehicleType.None;
        Player.Frame(Host.FrameTime);
        Assert.DoesNotContain(log, line => line.StartsWith("Error"));
        Assert.Equal(1, GameObject.FindGameObjectWithTag("Vehicles").GetComponent<Vehicles>().carList.childCount);
    }

    [Fact]
    public void ChoosingACarGoesTwoSubPanelsAheadAndAVanOne()
    {
        Run("click ListItem_Coupe/ButtonExterior");
        Assert.Same(coupe, vehicles.selectedVehicle);
        Assert.Equal(2, vehicles.subPanelManager.currentPanelIndex);
        Run("click ButtonBack", "click ListItem_Cargo/ButtonExterior");
        Assert.Same(cargo, vehicles.selectedVehicle);
        Assert.Equal(1, vehicles.subPanelManager.currentPanelIndex);
    }

    [Fact]
    public void SelectVehicleFindsByIndexNameObjectAndComponentAndThrowsOtherwise()
    {
        vehicles.selectVehicle(1);
        Assert.Same(estate, vehicles.selectedVehicle);
        vehicles.selectVehicle("Cargo");
        Assert.Same(cargo, vehicles.selectedVehicle);
        vehicles.selectVehicle(coupe.gameObject);
        Assert.Same(coupe, vehicles.selectedVehicle);
        vehicles.selectVehicle(estate);
        Assert.Same(estate, vehicles.selectedVehicle);
        GameObject stranger = new GameObject("Coupe", typeof(Vehicle));
        Assert.Throws<IndexOutOfRangeException>(() => vehicles.selectVehicle(3));
        Assert.Throws<ArgumentException>(() => vehicles.selectVehicle("coupe"));
        Assert.Throws<ArgumentException>(() => vehicles.selectVehicle(stranger));
        Assert.Throws<ArgumentException>(() => vehicles.selectVehicle(stranger.GetComponent<Vehicle>()));
    }

    [Fact]
    public void ShowingAVehicleMakesAClothThatWaitsForTheMarker()
    {
        Assert.Throws<NullReferenceException>(() => vehicles.showSelectedVehicle());
        ShowCoupe();
        Assert.True(Part(coupe, "Vehicle").gameObject.activeSelf && Part(coupe, "Scenery").gameObject.activeSelf && coupe.colorButtons[2].activeSelf);
        Assert.Equal("CoupeCloth", coupe.clothObject.name);
        Assert.Same(coupe.capsuleColliders, coupe.clothObject.GetComponent<Cloth>().capsuleColliders);
        Assert.False(coupe.clothObject.activeSelf);
        Assert.Equal(0, vehicles.testDrivePanelManager.currentPanelIndex);
        Assert.Equal(1, MainPanels.currentPanelIndex);
        Run("marker Coupe TRACKED");
        Assert.True(coupe.clothObject.activeSelf);
        Assert.Equal(1, vehicles.testDrivePanelManager.currentPanelIndex);
        Run("click ButtonLeaveAR", "click ListItem_Coupe/ButtonExterior", "click ButtonShowVehicle");
        Assert.True(coupe.clothObject.activeSelf);
        Assert.Equal(1, vehicles.testDrivePanelManager.currentPanelIndex);
    }

    [Fact]
    public void TheRevealAnimatesTheDashboardAt125AndUnlocksAt200()
    {
        ShowCoupe("TRACKED");
        Run("cloth -124", "wait 1");
        Assert.False(vehicles.dashboard.GetComponent<AnimateObject>().isAnimating || vehicles.dashboard.GetComponent<AnimateObject>().finishedAnimating);
        Run("cloth -125", "wait 1");
        Assert.True(vehicles.dashboard.GetComponent<AnimateObject>().finishedAnimating);
        Assert.Equal(150f, ((RectTransform)vehicles.dashboard).anchoredPosition.y, 3);
        Run("cloth -199.9");
        Assert.False(Dashboard("ButtonToggleDoors").interactable);
        Assert.NotNull(coupe.clothObject);
        Run("cloth -200");
        Assert.True(Part(coupe, "Vehicle").GetComponent<CarUserControl>().enabled && Shown("ButtonInfo"));
        Assert.True(new[] { "ButtonToggleDoors", "ButtonResetCar", "ButtonBrakePedal", "ButtonGasPedal" }.All(b => Dashboard(b).interactable));
        Assert.Null(coupe.clothObject);
        Assert.DoesNotContain(log, line => line.StartsWith("Error"));
    }

    [Fact]
    public void FindingTheMarkerResumesTheRevealAfterTwoSecondsAndLosingItLeavesTheTestDrive()
    {
        ShowCoupe("TRACKED");
        Run("click ButtonInteriorView", "click ButtonClose", "marker Coupe NOT_FOUND", "marker Coupe TRACKED", "cloth -210", "wait 1.9");
        Assert.False(Dashboard("ButtonGasPedal").interactable);
        Run("wait 0.2");
        Assert.True(Dashboard("ButtonGasPedal").interactable);
        Run("marker Estate TRACKED", "marker Estate NOT_FOUND");
        Assert.Equal(1, vehicles.testDrivePanelManager.currentPanelIndex);
        Run("marker Coupe NOT_FOUND");
        Assert.Equal(0, vehicles.testDrivePanelManager.currentPanelIndex);
        vehicles.testDrivePanelManager.navigateToPanel(2);
        Run("marker Estate TRACKED");
        Assert.Equal(0, vehicles.testDrivePanelManager.currentPanelIndex);
    }

    [Fact]
    public void MarkerHandlersSwitchTheirContent()
    {
        Transform body = Part(coupe, "Vehicle");
        CustomTrackableEventHandler handler = coupe.imageTarget.GetComponent<CustomTrackableEventHandler>();
        foreach (string found in new[] { "DETECTED", "TRACKED", "EXTENDED_TRACKED" })
        {
            Run("marker Coupe NOT_FOUND");
            Assert.False(handler.isFound || body.GetComponent<MeshRenderer>().enabled || body.GetComponent<AudioSource>().enabled);
            Run("marker Coupe " + found);
            Assert.True(handler.isFound && body.GetComponent<MeshRenderer>().enabled && body.GetComponent<AudioSource>().enabled);
        }
        Run("marker Coupe NOT_FOUND", "marker CoupeFolder TRACKED");
        Assert.True(handler.isFound);
        Run("marker CoupeFolder NOT_FOUND");
        Assert.False(handler.isFound);
        Run("marker Coupe TRACKED", "marker CoupeFolder TRACKED", "marker CoupeFolder NOT_FOUND");
        Assert.True(handler.isFound && body.GetComponent<MeshRenderer>().enabled);
        Transform logo = Host.Find<Transform>("Logo");
        Run("marker Logo NOT_FOUND");
        Assert.False(logo.GetComponent<MeshRenderer>().enabled || logo.GetComponent<CapsuleCollider>().enabled);
        Run("marker Logo DETECTED");
        Assert.True(logo.GetComponent<MeshRenderer>().enabled && logo.GetComponent<CapsuleCollider>().enabled);
    }

    [Fact]
    public void TheInteriorViewSwitchesCamerasAndComesBack()
    {
        Run("click ListItem_Estate/ButtonInterior");
        Assert.True(vehicles.interiorCamera.activeSelf);
        Assert.False(vehicles.arCamera.activeSelf);
        Assert.Equal(estate.interiorObject.transform.FindChild("360Sphere").position, vehicles.interiorCamera.transform.position);
        Assert.Same(estate.interiorObject.transform, MainPanels.panels[MainPanels.currentPanelIndex]);
        Run("click ButtonClose");
        Assert.True(vehicles.arCamera.activeSelf && !vehicles.interiorCamera.activeSelf);
        Assert.Equal(0, MainPanels.currentPanelIndex);
        ShowCoupe("TRACKED");
        Run("click ButtonInteriorView", "cloth -210", "wait 1");
        Assert.Same(coupe.interiorObject.transform, MainPanels.panels[MainPanels.currentPanelIndex]);
        Assert.False(Dashboard("ButtonGasPedal").interactable);
    }

    [Fact]
    public void TheDoorsOpenAndClose()
    {
        Reveal();
        Run("click ButtonToggleDoors");
        Assert.True(coupe.animator.GetCurrentAnimatorStateInfo(0).IsName("Coupe_DoorsOpened"));
        Run("click ButtonToggleDoors");
        Assert.True(coupe.animator.GetCurrentAnimatorStateInfo(0).IsName("Coupe_DoorsClosed"));
    }

    [Fact]
    public void TheGasPedalDrivesOnceAndResetPutsTheCarBack()
    {
        ShowCoupe("TRACKED");
        vehicles.showSelectedVehicleScenery(Dashboard("ButtonGasPedal"));
        Assert.False(Part(coupe, "Scenery").GetComponent<AnimateObject>().isAnimating);
        Run("cloth -210", "click ButtonGasPedal", "wait 3.1", "click ButtonGasPedal", "wait 3.1");
        Assert.Equal(300f, At(coupe, "Vehicle").z, 3);
        Assert.Equal(-300f, At(coupe, "Scenery").z, 3);
        Part(coupe, "Vehicle").GetComponent<Rigidbody>().velocity = new Vector3(1, 2, 3);
        Part(coupe, "Vehicle").eulerAngles = new Vector3(0, 90, 0);
        Run("click ButtonResetCar");
        Assert.Equal(Vector3.zero, Part(coupe, "Vehicle").position);
        Assert.Equal(Quaternion.identity, Part(coupe, "Vehicle").rotation);
        Assert.Equal(Vector3.zero, Part(coupe, "Vehicle").GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void LeavingTheARViewHidesEverythingAndDestroysTheCloth()
    {
        ShowCoupe("TRACKED");
        GameObject cloth = coupe.clothObject;
        Run("click ButtonLeaveAR");
        Assert.True(cloth == null);
        Assert.False(Part(coupe, "Vehicle").gameObject.activeSelf || Part(coupe, "Scenery").gameObject.activeSelf || coupe.colorButtons[0].activeSelf);
        Assert.Equal(0, MainPanels.currentPanelIndex);
        Assert.Equal(0, vehicles.subPanelManager.currentPanelIndex);
    }

    [Fact]
    public void TheFolderButtonOpensTheSelectedVehiclesAddress()
    {
        Assert.Throws<NullReferenceException>(() => vehicles.openFolderUrl());
        Run("click ListItem_Cargo/ButtonExterior", "click ButtonFolder");
        Assert.Contains("Log: OpenURL: " + cargo.folderUrl, log);
    }

    [Fact]
    public void AColourButtonFadesThePaint()
    {
        ShowCoupe();
        Material paint = coupe.colorButtons[0].GetComponent<FadeColor>().targetMaterial;
        Run("click ColorButton0_Coupe", "click ColorButton2_Coupe", "wait 0.5");
        Assert.Equal(0.5f, paint.color.b, 1);
        Run("wait 0.6");
        Assert.Equal(coupe.colors[2], paint.color);
        coupe.colorButtons[1].GetComponent<FadeColor>().changeColor();
        Assert.Equal(coupe.colors[1], paint.color);
    }

    [Fact]
    public void PanelsShowOneAtATime()
    {
        PanelManager panels = vehicles.subPanelManager;
        panels.gotoNextPanel();
        panels.gotoNextPanel();
        Assert.True(Shown("CarDetails") && !Shown("VanDetails") && !Shown("Lists"));
        panels.gotoPreviousPanel();
        Assert.True(Shown("VanDetails"));
        panels.gotoLastPanel();
        Assert.True(Shown("CarDetails"));
        panels.navigateToPanel(panels.panels[0]);
        Assert.True(Shown("Lists"));
        panels.gameObject.SetActive(false);
        panels.panels[1].gameObject.SetActive(true);
        panels.gameObject.SetActive(true);
        Assert.True(Shown("Lists") && !Shown("VanDetails"));
        panels.disableAllPanels();
        Assert.True(!Shown("Lists") && panels.currentPanelIndex == -1);
        panels.gameObject.SetActive(false);
        panels.gameObject.SetActive(true);
        Assert.True(Shown("Lists") && panels.currentPanelIndex == 0);
    }

    [Fact]
    public void PanelsWarnAtTheirEndsAndRefuseUnknownPanels()
    {
        PanelManager panels = vehicles.subPanelManager;
        panels.gotoPreviousPanel();
        panels.navigateToPanel(2);
        panels.gotoNextPanel();
        panels.gotoLastPanel();
        panels.gotoLastPanel();
        panels.navigateToPanel(new GameObject("Stray").transform);
        Assert.Equal(3, log.Count(line => line.StartsWith("Warning: Warning")));
        Assert.Contains(log, line => line.EndsWith("could not navigate to panel 'Stray': panel not found."));
        Assert.Throws<IndexOutOfRangeException>(() => panels.navigateToPanel(3));
        Assert.Throws<IndexOutOfRangeException>(() => panels.navigateToPanel(-1));
    }

    [Fact]
    public void AnimationFollowsItsEasingAndResetsWhenStopped()
    {
        Reveal();
        Run("wait 1");
        Assert.Equal(150f, ((RectTransform)vehicles.dashboard).anchoredPosition.y, 3);
        Run("click ButtonLeaveAR");
        Assert.Equal(0f, ((RectTransform)vehicles.dashboard).anchoredPosition.y);
        ShowCoupe();
        AnimateObject scenery = Part(coupe, "Scenery").GetComponent<AnimateObject>();
        var quarterWay = new Dictionary<Ease, float> { { Ease.None, -75f }, { Ease.In, -18.75f }, { Ease.Out, -131.25f }, { Ease.InOut, -46.875f } };
        foreach (var easing in quarterWay)
        {
            scenery.resetToOriginalTransform();
            scenery.easing = easing.Key;
            scenery.startLocalAnimation();
            Player.Frame(0.75f);
            Assert.Equal(easing.Value, At(coupe, "Scenery").z, 3);
        }
        scenery.gameObject.SetActive(false);
        Assert.Equal(0f, At(coupe, "Scenery").z);
    }

    [Fact]
    public void DetailsShowTheVehicleNameAndPutTheMarkerBack()
    {
        Run("click ListItem_Coupe/ButtonExterior");
        Text details = Host.Find<Text>("CarDetails/DetailsText");
        Assert.Equal("All about the Coupe GT.", details.text);
        Run("click ButtonBack");
        Assert.Equal("All about the VEHICLE.", details.text);
        details.GetComponent<ChangeText>().textMarker = "MODEL";
        details.GetComponent<ChangeText>().changeText("Coupe GT");
        Assert.Contains("Error: TextMarker: \"MODEL\" not found!", log);
    }

    [Fact]
    public void BookingSendsTheMailAndShowsTheSentPanel()
    {
        using (SimpleSmtpServer server = SimpleSmtpServer.Start())
        {
            Host.Find<SendEmailAsync>("Booking").smtpPort = server.Configuration.Port;
            ShowCoupe("TRACKED");
            Run("click ButtonBook");
            Assert.Equal(2, vehicles.testDrivePanelManager.currentPanelIndex);
            for (int i = 0; i < 500 && !Shown("SentPanel"); i++)
            {
                Thread.Sleep(10);
                Player.Frame(Host.FrameTime);
            }
            Assert.Equal("Your test drive of the Coupe GT is booked.", Host.Find<Text>("SentText").text);
            Assert.Contains("Coupe GT", server.ReceivedEmail.Single().Subject);
        }
    }

    [Fact]
    public void ABookingThatFailsShowsTheError()
    {
        Host.Find<SendEmailAsync>("Booking").toAddress = "";
        ShowCoupe("TRACKED");
        Run("click ButtonBook");
        for (int i = 0; i < 500 && !Shown("ErrorText"); i++)
        {
            Thread.Sleep(10);
            Player.Frame(Host.FrameTime);
        }
        Assert.True(Shown("ErrorText"));
        Assert.False(Shown("SentPanel"));
    }

    [Fact]
    public void ShowingAVehicleSendsTheAnalyticsEvent()
    {
        Run("click ListItem_Coupe/ButtonExterior", "click ButtonShowVehicle");
        Assert.Contains("Log: Analytics: ShowVehicle vehicles = Vehicles", log);
    }

    [Fact]
    public void PausingPastTheFirstPanelRestartsTheScene()
    {
        Run("pause", "resume");
        Assert.True(vehicles != null);
        ShowCoupe();
        Run("resume");
        Assert.True(vehicles != null);
        Run("pause");
        Assert.True(vehicles == null);
        Assert.Equal(0, MainPanels.currentPanelIndex);
    }

    [Fact]
    public void TheReporterDrawsEachLogLineOnce()
    {
        TextWriter console = Console.Out;
        StringWriter screen = new StringWriter();
        Console.SetOut(screen);
        try
        {
            Debug.Log("first");
            Run("wait 0.1");
            Debug.Log("second");
            Player.Frame(Host.FrameTime);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal("[log] Log: first\n[log] Log: second\n", screen.ToString().Replace("\r", ""));
    }

    [Fact]
    public void SpinnersTurnAtTheirSpeeds()
    {
        float spinner = Host.Find<Transform>("Spinner").eulerAngles.y, logo = Host.Find<Transform>("Logo").localRotation.eulerAngles.y;
        Player.Frame(0.5f);
        Assert.Equal(spinner + 50f, Host.Find<Transform>("Spinner").eulerAngles.y, 3);
        Assert.Equal(logo + 45f, Host.Find<Transform>("Logo").localRotation.eulerAngles.y, 3);
        ShowCoupe();
        vehicles.testDrivePanelManager.navigateToPanel(2);
        Player.Frame(0.25f);
        Assert.Equal(270f, Host.Find<Transform>("BusyIndicator").eulerAngles.z, 3);
    }

    [Fact]
    public void GyroAxisDebugLogsBothAxes()
    {
        new GameObject("Gyro").AddComponent<GyroAxisDebug>();
        Input.SetAxis("Horizontal", 0.5f);
        Player.Frame(Host.FrameTime);
        Input.SetAxis("Horizontal", 0f);
        Assert.Contains("Log: 0.5,0 | 0.5,0", log);
    }

    [Fact]
    public void VuforiaBehavioursAttachAndTheEyewearIsFoundAgain()
    {
        GameObject target = new GameObject("Target");
        target.AddComponent<BackgroundPlaneBehaviour>();
        target.AddComponent<CloudRecoBehaviour>();
        target.AddComponent<CylinderTargetBehaviour>();
        target.AddComponent<DeviceTrackerBehaviour>();
        Assert.NotNull(target.GetComponent<BackgroundPlaneAbstractBehaviour>());
        Assert.NotNull(target.GetComponent<CloudRecoAbstractBehaviour>());
        Assert.NotNull(target.GetComponent<TrackableBehaviour>());
        Assert.NotNull(target.GetComponent<DeviceTrackerAbstractBehaviour>());
        Assert.Same(vehicles.arCamera.GetComponent<DigitalEyewearBehaviour>(), DigitalEyewearBehaviour.Instance);
        UnityEngine.Object.Destroy(vehicles.arCamera);
        Assert.True(DigitalEyewearBehaviour.Instance == null);
        Assert.Same(target.AddComponent<DigitalEyewearBehaviour>(), DigitalEyewearBehaviour.Instance);
    }
}
