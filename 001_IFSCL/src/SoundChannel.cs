/*
 * Plain class, not a Unity component, with only an empty constructor.
 */
using UnityEngine;

public class SoundChannel
{
    public SoundChannel() { }
}
