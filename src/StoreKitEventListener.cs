/*
 * An empty component that declares no fields, methods or behaviour.
 */
using UnityEngine;

public class StoreKitEventListener : MonoBehaviour
{
}
