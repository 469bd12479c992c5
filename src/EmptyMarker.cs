/*
 * Declares an internal class that has no members.
 */
using UnityEngine;

internal class EmptyMarker {

}
