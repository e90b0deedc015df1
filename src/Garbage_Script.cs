/*
 * Declares a component with no members, so it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class Garbage_Script : MonoBehaviour
{
}
