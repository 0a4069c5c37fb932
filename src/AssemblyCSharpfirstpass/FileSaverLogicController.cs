/*
 * On first run writes the initial save data; when a save file exists, asks
 * ScoreSetter.CheckShouldUnlockWithNewCutoff to re-check unlocks instead.
 */
namespace AssemblyCSharpfirstpass
{
    public class FileSaverLogicController
    {
        public static void DoLogic()
        {
            if (!DataSaver.IsAlreadyAFileForSave())
                DataSaver.SaveDataInitGameShipment();
            else
                ScoreSetter.CheckShouldUnlockWithNewCutoff();
        }
    }
}
