using UnityEngine;
using UnityEngine.Timeline;

/// <summary>
/// A place on a timeline's marker track that a JumpMarker sends playback to; an inactive one is
/// skipped, and the sequences find one by its name.
/// </summary>
public class DestinationMarker : Marker
{
    public bool active = true;
}
