/*
 * Only holds a public ForceSideUIController reference and has no behaviour of its own.
 */
using UnityEngine;

public class FlagMarkerController : MonoBehaviour
{

    public ForceSideUIController marker;

}
