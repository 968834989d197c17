/*
 * A MonoBehaviour component with no fields or methods.
 */
using UnityEngine;

public class GameEnum_02 : MonoBehaviour {
}
