using System.Collections.Generic;
using UnityEngine;

public enum VehicleType {None, Car, Van};

/// <summary>
/// Details of one vehicle, one on each child of the Vehicles object. Vehicles reads them to build
/// the vehicle's list item, interior 360 panel, colour buttons and AR view.
/// </summary>
public class Vehicle : MonoBehaviour
{
    [Tooltip("Car or van, decides the list the vehicle is shown in.")]
    public VehicleType type;
    [Tooltip("Name shown to the user.")]
    public string prettyName;
    [Tooltip("Description shown in the vehicle list.")]
    public string description;
    [Tooltip("Thumbnail shown in the vehicle list.")]
    public Sprite thumbnail;
    [Tooltip("Texture of the interior 360 sphere.")]
    public Texture interior360;
    [Tooltip("Paint colours, the first is applied at start.")]
    public Color[] colors;
    [Tooltip("ImageTarget GameObject reference, holds the vehicle and its scenery.")]
    public GameObject imageTarget;
    [Tooltip("Capsule colliders the reveal cloth rests on.")]
    public CapsuleCollider[] capsuleColliders;
    [Tooltip("Address of the vehicle's folder.")]
    public string folderUrl;

    /// <summary>
    /// Position of the vehicle among the children of the Vehicles object.
    /// </summary>
    public int index
    {
        get;
        private set;
    }

    public GameObject interiorObject
    {
        get;
        private set;
    }

    public Animator animator
    {
        get;
        private set;
    }

    public GameObject clothObject
    {
        get;
        private set;
    }

    /// <summary>
    /// Dashboard colour buttons in the order added, the same order as colors.
    /// </summary>
    public List<GameObject> colorButtons
    {
        get;
        private set;
    } = new List<GameObject>();

    public void setIndex(int index)
    {
        this.index = index;
    }

    public void setInterior(GameObject interiorObject)
    {
        this.interiorObject = interiorObject;
    }

    public void setAnimator(Animator animator)
    {
        this.animator = animator;
    }

    public void setCloth(GameObject clothObject)
    {
        this.clothObject = clothObject;
    }

    public void addColorButton(GameObject colorButton)
    {
        colorButtons.Add(colorButton);
    }

    public void openFolderUrl()
    {
        Application.OpenURL(folderUrl);
    }
}
