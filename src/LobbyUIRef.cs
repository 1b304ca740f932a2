/*
 * Exposes two button GameObjects assigned in the inspector and has no behaviour of its own.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class LobbyUIRef : MonoBehaviour
{
    public GameObject Btn1;
    public GameObject Btn2;
}
