/*
 * Empty MonoBehaviour component with no fields or behavior of its own.
 */
using FantasyNeverDie.unity;
using UnityEngine;


public class LocationMap : MonoBehaviour {



}
