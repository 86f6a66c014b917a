/*
 * A memberless behaviour; other code reads its inherited enabled flag.
 */
using UnityEngine;

[System.Serializable]
public class CarControl : MonoBehaviour {
}
