/*
 * Declares only a static int fase, shared by all code and kept across scene loads until set again.
 */
using UnityEngine;

public class EnfermariaController : MonoBehaviour
{
	public static int fase;
}
