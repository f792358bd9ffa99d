/*
 * Declares an empty MonoBehaviour component with no behaviour.
 */
using UnityEngine;

public class CapsLockController : MonoBehaviour
{
}
