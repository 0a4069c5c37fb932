/*
 * Builds the Electric 2D mode's game events by passing the filtered, altitude-sorted events to a
 * per-level LevelConfig. The level is chosen by GameConfig.CurrentLevelXml.id, which must be set
 * before GetGameEvents runs. Each supported id has its own branch that creates the matching
 * LevelId class. That class receives this mapper, so it can use the shared slicing and PopulateGE
 * helpers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharpfirstpass
{
    public class MusicToGameEventsMapperElectric2d : MusicToGameEventsMapper
    {
        /// <summary>
        /// Adds nothing to the base constructor; SongDuration and the event list come from there.
        /// </summary>
        public MusicToGameEventsMapperElectric2d(List<MusicEvent> musicEvents) : base(musicEvents)
        {
        }

        protected override List<GameEvent> MapMusicEventsToGameEvents(List<MusicEvent> mEAltitude)
        {

            // Stays null when the id has no branch below, and the call at the end then throws
            // NullReferenceException.
            LevelConfig levelConfig = null;

            // Logs id and idRelease so the chosen level can be checked in the console.
            Debug.Log("id=" + GameConfig.CurrentLevelXml.id + ", idRelease=" + GameConfig.CurrentLevelXml.idRelease);
            // The checks are separate ifs rather than else-if, but the ids are distinct, so at
            // most one of them assigns. A new level needs both a LevelId class and a branch here.
            if (GameConfig.CurrentLevelXml.id == 2)
            {
                levelConfig = new LevelId02();
            }
            if (GameConfig.CurrentLevelXml.id == 3)
            {
                levelConfig = new LevelId03();
            }
            if (GameConfig.CurrentLevelXml.id == 4)
            {
                levelConfig = new LevelId04();
            }
            if(GameConfig.CurrentLevelXml.id == 10)
            {
                levelConfig = new LevelId10();
            }
            if (GameConfig.CurrentLevelXml.id == 11)
            {
                levelConfig = new LevelId11();
            }
            if (GameConfig.CurrentLevelXml.id == 12)
            {
                levelConfig = new LevelId12();
            }
            if (GameConfig.CurrentLevelXml.id == 13)
            {
                levelConfig = new LevelId13();
            }
            if (GameConfig.CurrentLevelXml.id == 15)
            {
                levelConfig = new LevelId15();
            }
            if (GameConfig.CurrentLevelXml.id == 16)
            {
                levelConfig = new LevelId16();
            }
            if (GameConfig.CurrentLevelXml.id == 22)
            {
                levelConfig = new LevelId22();
            }
            if (GameConfig.CurrentLevelXml.id == 23)
            {
                levelConfig = new LevelId23();
            }
            if (GameConfig.CurrentLevelXml.id == 25)
            {
                levelConfig = new LevelId25();
            }
            if (GameConfig.CurrentLevelXml.id == 32)
            {
                levelConfig = new LevelId32();
            }

            if (GameConfig.CurrentLevelXml.id == 37)
            {
                levelConfig = new LevelId37();
            }
            if (GameConfig.CurrentLevelXml.id == 39)
            {
                levelConfig = new LevelId39();
            }
            if (GameConfig.CurrentLevelXml.id == 40)
            {
                levelConfig = new LevelId40();
            }
            if (GameConfig.CurrentLevelXml.id == 41)
            {
                levelConfig = new LevelId41();
            }
            if (GameConfig.CurrentLevelXml.id == 45)
            {
                levelConfig = new LevelId45();
            }
            if (GameConfig.CurrentLevelXml.id == 46)
            {
                levelConfig = new LevelId46();
            }
            if (GameConfig.CurrentLevelXml.id == 48)
            {
                levelConfig = new LevelId48();
            }
            if (GameConfig.CurrentLevelXml.id == 49)
            {
                levelConfig = new LevelId49();
            }
            if (GameConfig.CurrentLevelXml.id == 50)
            {
                levelConfig = new LevelId50();
            }
            if (GameConfig.CurrentLevelXml.id == 51)
            {
                levelConfig = new LevelId51();
            }
            if (GameConfig.CurrentLevelXml.id == 52)
            {
                levelConfig = new LevelId52();
            }
            if (GameConfig.CurrentLevelXml.id == 53)
            {
                levelConfig = new LevelId53();
            }


            // Returns the level's list as is; LevelId15, LevelId16 and LevelId39 sort theirs by
            // time before returning it.
            return levelConfig.MapMusicEventsToGameEvents(this, mEAltitude);            
        }        
    }

}
