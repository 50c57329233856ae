/*
 * Forwards game, level and social events from IAnalytics to the static tracker on MainActivity,
 * mostly with the current settings' UniqueID as the event label. Some methods first set numbered
 * custom dimensions and metrics and then send an event, some only set them, and several do
 * nothing. The string Level overload and Trial turn a level tag into its running position across
 * every zone of the shared zone director. Positions one to five print as A to E and later ones as
 * 1, 2 and so on. Only EnteredMenuNoGame, GameMonitoring and GameHide check that settings and
 * UniqueID exist, so the other calls need GlobalGameSettings.currentSettings set first.
 */
using System;
using System.Collections.Generic;

namespace LANVOLIX
{
    public class Analytics : IAnalytics
    {


        #region Monitoring

        /// <summary>
        /// The label argument is not used. The event carries the UniqueID as its label and a fixed
        /// value, with no null check on the settings.
        /// </summary>
        public void GoingToPage(string label)
        {
            MainActivity.tracker.TrackEvent("Social", "GoingToPage", LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID, 33);
        }


        public void Tutorial(string levelTag, string trackingevent, string label, float value)
        {
        }



        public void Level(int levelTag, string trackingEvent, string label, int seconds)
        {
        }

        /// <summary>
        /// Stores dimension 6 (the UniqueID) and metric 16 = 1 but sends no event itself, and does
        /// nothing at all when the settings or their ID are missing.
        /// </summary>
        public void EnteredMenuNoGame()
        {
            if (LANVOLIX.Logic.GlobalGameSettings.currentSettings != null && LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID != null)
            {
                MainActivity.tracker.SetCustomDimensionsAndMetrics(new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(6), LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID } },
                    new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(16), new Java.Lang.Long(1) } });
            }
        }

        public void EnterednextDay (int daydiff)
        {
        }

        public void GameEntered(string label)
        {
            MainActivity.tracker.TrackEvent("Game", "Entered", LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID, 33);
        }


        public void InterfaceSoundturnOff(string label)
        {
            MainActivity.tracker.TrackEvent("Interface" , "SoundTurnOff", LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID,33);
        }

        public void LevelStarted(string label)
        {
            MainActivity.tracker.TrackEvent("Level", "Started", LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID, 33);
        }

        /// <summary>
        /// Unlike the other social and game events, this passes null as the event value instead of
        /// a number.
        /// </summary>
        public void SocialClick (string label)
        {
            MainActivity.tracker.TrackEvent("Social", "Click", LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID, null);
        }



        /// <summary>
        /// Uses the raw tag in the category, so tag "12" gives "Level_12". The label becomes
        /// label|UniqueID. IAnalytics does not declare this overload, so only callers holding an
        /// Analytics reference can reach it.
        /// </summary>
        public void Level(string levelTag, string trackingEvent, string label, int seconds)
        {
            MainActivity.tracker.TrackEvent("Level_"+levelTag, trackingEvent, label + "|" + LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID, seconds);
        }

        public void Level(string levelTag, int levelnumber, string trackingEvent, string label, int seconds)
        {

        }

        /// <summary>
        /// The incoming levelNumber is ignored, because it is overwritten below with a value
        /// derived from levelTag. This overload is also absent from IAnalytics.
        /// </summary>
        public void Level(string levelTag, string levelNumber, string trackingEvent, string label, int seconds)
        {

            // Stays -1 when no zone contains the tag.
            int levelAdvancedNumber = -1;
            // position is a 1-based position counted across all zones in order, not reset per zone. With
            // zones [3 levels] and [4 levels], the second level of zone two is position 5.
            int position = 1;

            bool found = false;

            // Scans zones, then levels within each zone, in list order, and stops at the first
            // match.
            for (int i = 0; i < LANVOLIX.Logic.GlobalGameSettings.currentSettings.SharedZoneDirector.Zones.Count; i++)
            {
                for (int j = 0; j < LANVOLIX.Logic.GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[i].ZoneLevels.Count; j++)
                {
                        // levelTag is parsed again for every level compared. A non-numeric tag
                        // throws FormatException once any zone has a level.
                        if (LANVOLIX.Logic.GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[i].ZoneLevels[j] == int.Parse(levelTag))
                        {
                            levelAdvancedNumber = position;
                            found = true;
                            break;
                        }
                    position++;
                }

                if (found) {
                    break;
                }
            }

            // Positions 1 to 5 map to A to E: position 3 gives "C". From 6 on, the value is
            // position minus 5: position 8 gives "3". A found level never has position 0. When the
            // tag is not found, the index is -1 and the array lookup throws.
            levelNumber = levelAdvancedNumber > 5 ? (levelAdvancedNumber-5).ToString() : (new char[] {'0','A','B','C','D','E'})[levelAdvancedNumber] + "";

            // Start-type events put levelTag in dimension 1, and end-of-level and in-play events
            // use dimension 2. Every case puts levelNumber in dimension 4. An event name with no
            // case here sets nothing, but is still tracked below.
            switch (trackingEvent)
            {
                // Each case below sets dimensions and metrics only. They go out with the
                // TrackEvent below.
                case "Started":
                MainActivity.tracker.SetCustomDimensionsAndMetrics(
                    new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(1), levelTag }, { new Java.Lang.Integer(4), levelNumber } }, 
                    new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(1), new Java.Lang.Long(1) } });
                    break;
                case "StartedAgain":
                MainActivity.tracker.SetCustomDimensionsAndMetrics(
                    new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(1), levelTag }, { new Java.Lang.Integer(4), levelNumber } }, 
                    new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(2), new Java.Lang.Long(1) } });
                    break;
                case "RepeatedFromLevelResults":
                    MainActivity.tracker.SetCustomDimensionsAndMetrics(
                        new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(1), levelTag }, { new Java.Lang.Integer(4), levelNumber } }, 
                        new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(12), new Java.Lang.Long(1) } });
                    break;
                case "Restarted":
                    MainActivity.tracker.SetCustomDimensionsAndMetrics(
                        new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(1), levelTag }, { new Java.Lang.Integer(4), levelNumber } }, 
                        new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(13), new Java.Lang.Long(1) } });
                    break;
                // Here metric 18 holds the seconds argument rather than a count of 1.
                case "DelayBeforeStart":
                     MainActivity.tracker.SetCustomDimensionsAndMetrics(
                         new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(1), levelTag }, { new Java.Lang.Integer(4), levelNumber } }, 
                         new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(18), new Java.Lang.Long(seconds) } });
                    break;
                // The label must be "a|b" with two integers, for example "3|120", which fills
                // metrics 7 and 20. A different shape throws out of this method after the first
                // dimension set has already been applied, and no event is sent.
                case "Completed":
                    MainActivity.tracker.SetCustomDimensionsAndMetrics(
                        new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(1), levelTag }, { new Java.Lang.Integer(4), levelNumber } },
                        new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(3), new Java.Lang.Long(1) } });

                    // A second call stores levelTag under dimension 2 too, with seconds in metric
                    // 6 and a count of 1 in metric 5, alongside the two label numbers.
                    MainActivity.tracker.SetCustomDimensionsAndMetrics(
                        new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(2), levelTag }, { new Java.Lang.Integer(4), levelNumber } },
                        new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(6), new Java.Lang.Long(seconds) }, { new Java.Lang.Integer(7), new Java.Lang.Long(int.Parse(label.Split('|')[0])) }, { new Java.Lang.Integer(20), new Java.Lang.Long(int.Parse(label.Split('|')[1])) }, { new Java.Lang.Integer(5), new Java.Lang.Long(1) } });
                    break;
                // Same as Completed except that the first call counts in metric 4 rather than 3,
                // and label parsing failures are caught.
                case "CompletedAgain":

                    MainActivity.tracker.SetCustomDimensionsAndMetrics(
                        new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(1), levelTag }, { new Java.Lang.Integer(4), levelNumber+"" } },
                        new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(4), new Java.Lang.Long(1) } });

                    // If the label is not "a|b" with two integers, the second set is skipped, but
                    // the first set stays applied and the event is still tracked below.
                    try
                    {
                        MainActivity.tracker.SetCustomDimensionsAndMetrics(
                            new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(2), levelTag }, { new Java.Lang.Integer(4), levelNumber } },
                            new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(6), new Java.Lang.Long(seconds) }, { new Java.Lang.Integer(7), new Java.Lang.Long(int.Parse(label.Split('|')[0])) }, { new Java.Lang.Integer(20), new Java.Lang.Long(int.Parse(label.Split('|')[1])) }, { new Java.Lang.Integer(5), new Java.Lang.Long(1) } });

                    }
                    catch
                    {
                        // Leaves the switch just like the normal break, so TrackEvent still runs.
                        break;
                    }

                    break;
                // Seconds go in metric 15 and a count of 1 in metric 14.
                case "AbortedDuring":
                    MainActivity.tracker.SetCustomDimensionsAndMetrics(
                       new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(2), levelTag }, { new Java.Lang.Integer(4), levelNumber } },
                       new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(15), new Java.Lang.Long(seconds) }, { new Java.Lang.Integer(14), new Java.Lang.Long(1) } });
                    break;
                // Metric 8 holds whatever is passed as seconds. Line_Count uses metric 9 the same
                // way.
                case "Line_AVG_Length":
                    MainActivity.tracker.SetCustomDimensionsAndMetrics(
                      new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(2), levelTag }, { new Java.Lang.Integer(4), levelNumber} },
                      new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(8), new Java.Lang.Long(seconds) } });
                     break;
                case "Line_Count":
                     MainActivity.tracker.SetCustomDimensionsAndMetrics(
                      new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(2), levelTag }, { new Java.Lang.Integer(4), levelNumber} },
                      new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(9), new Java.Lang.Long(seconds) } });
                     break;
                case "AbortedAfter":
                     MainActivity.tracker.SetCustomDimensionsAndMetrics(
                      new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(2), levelTag }, { new Java.Lang.Integer(4), levelNumber} },
                      new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(10), new Java.Lang.Long(1) } });
                    break;
                // The whole label must parse as one integer, for example "2", which becomes metric
                // 19. Otherwise this throws and no event is sent.
                case "PlayerDead":
                MainActivity.tracker.SetCustomDimensionsAndMetrics(
                    new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(2), levelTag }, { new Java.Lang.Integer(4), levelNumber} },
                    new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(11), new Java.Lang.Long(1) }, {new Java.Lang.Integer(19), new Java.Lang.Long( int.Parse(label)) } });
                    break;
            }

            // "SoundTurnedOff" is the one event name that is never sent. All others go under
            // "Level_" plus the derived number, for example "Level_C", and the label gains
            // "|UniqueID": "3|120" becomes "3|120|" followed by the ID.
            if (trackingEvent.CompareTo("SoundTurnedOff") != 0)
            {
                MainActivity.tracker.TrackEvent("Level_" + levelNumber, trackingEvent, label + "|" + LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID, seconds);
            }
        }



        public void Stage(string trackinEvent, string label, int tag)
        {
        }

        /// <summary>
        /// true sends "OpenedOK" and false sends "HiddenOK", both with value 0. Nothing is sent
        /// when the settings or their ID are missing.
        /// </summary>
        public void GameMonitoring(bool startedOrFinished)
        {
            if (LANVOLIX.Logic.GlobalGameSettings.currentSettings != null && LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID != null)
            {
                string ID = LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID;


                if (startedOrFinished)
                {
                    MainActivity.tracker.TrackEvent("Game", "OpenedOK", ID, 0);
                }
                else
                {
                    MainActivity.tracker.TrackEvent("Game", "HiddenOK", ID, 0);
                }
            }
        }

        /// <summary>
        /// Sets dimension 6 to the ID and metric 17 to 1 before sending the "Hide" event.
        /// </summary>
        public void GameHide()
        {
            if (LANVOLIX.Logic.GlobalGameSettings.currentSettings != null && LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID != null)
            {
                MainActivity.tracker.SetCustomDimensionsAndMetrics(
                   new Dictionary<Java.Lang.Integer, string>() { { new Java.Lang.Integer(6), LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID } },
                   new Dictionary<Java.Lang.Integer, Java.Lang.Long>() { { new Java.Lang.Integer(17), new Java.Lang.Long(1) } });

                MainActivity.tracker.TrackEvent("Game", "Hide", LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID,0);
            }
        }

        #endregion

        #region Commerce

        public void Commercial(string toPurchache)
        {
        }

        #endregion

        /// <summary>
        /// Finds the position the same way as the string Level overload, but compares the int tag
        /// directly, so nothing is parsed. The category uses a space ("Level C"), the label is only
        /// the UniqueID, and the label argument is ignored. The defaults for label and seconds
        /// apply only through an Analytics reference, since IAnalytics declares none.
        /// </summary>
        public void Trial(int levelTag, string trackingEvent, string label = null, int seconds = 0)
        {

            int levelAdvancedNumber = -1;
            int position = 1;

            bool found = false;

            for (int i = 0; i < LANVOLIX.Logic.GlobalGameSettings.currentSettings.SharedZoneDirector.Zones.Count; i++)
            {
                for (int j = 0; j < LANVOLIX.Logic.GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[i].ZoneLevels.Count; j++)
                {
                    if (LANVOLIX.Logic.GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[i].ZoneLevels[j] == levelTag)
                    {
                        levelAdvancedNumber = position;
                        found = true;
                        break;
                    }
                    position++;
                }

                if (found)
                {
                    break;
                }
            }

            // Same mapping as in Level: position 2 gives "B" and position 7 gives "2". A tag not
            // found gives index -1 and throws.
            string levelNumber = levelAdvancedNumber > 5 ? (levelAdvancedNumber - 5).ToString() : (new char[] { '0', 'A', 'B', 'C', 'D', 'E' })[levelAdvancedNumber] + "";

            MainActivity.tracker.TrackEvent("Level "+levelNumber,trackingEvent,LANVOLIX.Logic.GlobalGameSettings.currentSettings.UniqueID, seconds);
        }

        /// <summary>
        /// Passes the view name to the tracker unchanged, with no settings lookup.
        /// </summary>
        public void SendView(string view)
        {
            MainActivity.tracker.SendView(view);
        }
    }
}
