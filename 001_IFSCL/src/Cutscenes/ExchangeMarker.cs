/*
 * Timeline marker that sends itself as a notification during playback, with trigger flags set by
 * emitOnce and emitInEditor, and a string key built from its exchange, sentence and play mode.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using System.ComponentModel;

 namespace IFSCL.Cutscenes
 {
     [DisplayName("IFSCL/ExchangeMarker")]
      [CustomStyle("ExchangeMarker")]
     public class ExchangeMarker : Marker, INotification, INotificationOptionProvider
     {
        public bool emitOnce;
        public bool emitInEditor;
        public bool doNotStop;
        public ExchangeMarkerAction actionType;
        [HideInInspector] public CineExchange cineExchange;
        [HideInInspector] public int sentenceID;
        [HideInInspector] public bool playAsOne;

        readonly PropertyName bof;

        public PropertyName id
        {
            get { return bof; }
        }

        NotificationFlags INotificationOptionProvider.flags
        {
            // Each true option adds one flag; with both false, no flags are set.
            get { return (emitOnce? NotificationFlags.TriggerOnce : 0) | (emitInEditor? NotificationFlags.TriggerInEditMode : 0); }
        }

        /// <summary>
        /// Concatenates the three values, so "A", 3 and true give "A3True"; cineExchange must be
        /// set.
        /// </summary>
        public string GetCustomIdentifier() { return cineExchange.name + sentenceID + playAsOne; }
     }
 }
