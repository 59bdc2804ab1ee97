using UnityEngine;

namespace ST.Save.InterfaceAdapters.Presenters.ViewModel
{
    /// <summary>
    /// What a load slot shows of one save.
    /// </summary>
    public class LoadSlotViewModel
    {
        public string PlayerName { get; set; }

        public string WhenSaveLast { get; set; }

        public string TotalPlayedTime { get; set; }

        public string StageName { get; set; }

        public string CheckPointName { get; set; }

        public string PlayerLevel { get; set; }

        public Sprite StageImage { get; set; }
    }
}
