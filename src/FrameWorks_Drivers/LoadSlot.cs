/*
 * Displays one save slot on a load screen and lets the player load it. SendData fills the slot's
 * texts and stage image from a view model, and clicking the button passes _saveFileName to the
 * injected LoadInteractor. A selected-slot manager handed in through RequestSelectedCallback is
 * shared by two paths: SelectOnInitial passes it to the initial-selection helper, and OnSelect
 * tells it which slot now has UI focus.
 */
using TMPro;
using ST.Save.ApplicationBusinessRules;
using ST.Save.InterfaceAdapters.Presenters;
using ST.Save.InterfaceAdapters.Presenters.ViewModel;
using ST.UI.Domain;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace ST.Save.Frameworks_Drivers
{
    /// <summary>
    /// Play画面でのロードの操作用のセーブスロット
    /// セーブスロットを選択し、クリックして開くとセーブデータをロードできる
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(UnityEngine.UI.Button))]
    public class LoadSlot : MonoBehaviour, ISelectHandler
    {
        /// <summary>
        /// セーブファイルのフォルダ名
        /// </summary>
        [SerializeField] public string _saveFileName;

        /// <summary>
        /// ロードを行うクラス
        /// Zenjectから依存関係を注入する
        /// </summary>
        [Inject] public LoadInteractor _loadInteractor;

        /// <summary>
        /// 初期選択要素の処理
        /// </summary>
        [SerializeField] public InitializeSelectable _initializeSelectable;

        /// <summary>
        /// 選択済みセーブスロット保持クラス
        /// </summary>
        [SerializeField] public ISelectedLoadSlotManager _selectedLoadSlotManager;

        /// <summary>
        /// プレイヤー名のテキスト
        /// </summary>
        [SerializeField] public TMP_Text _playerName;

        /// <summary>
        /// セーブを行った日時のテキスト
        /// </summary>
        [SerializeField] public TMP_Text _whenSavedLast;

        /// <summary>
        /// 合計プレイ時間のテキスト
        /// </summary>
        [SerializeField] public TMP_Text _totalPlayedTime;

        /// <summary>
        /// ステージ名のテキスト
        /// </summary>
        [SerializeField] public TMP_Text _stageName;

        /// <summary>
        /// チェックポイント名のテキスト
        /// </summary>
        [SerializeField] public TMP_Text _checkPointName;

        /// <summary>
        /// プレイヤーレベルのテキスト
        /// </summary>
        [SerializeField] public TMP_Text _playerLevel;

        /// <summary>
        /// ステージの画像
        /// </summary>
        [SerializeField] public Image _stageImage;

        void Awake()
        {
        }

        public virtual void SendData(LoadSlotViewModel model)
        {
            // The text and image fields are used without null checks, so all of them must be
            // assigned before SendData is called.
            _playerName.text = model.PlayerName;
            _whenSavedLast.text = model.WhenSaveLast;
            _totalPlayedTime.text = model.TotalPlayedTime;
            _stageName.text = model.StageName;
            _checkPointName.text = model.CheckPointName;
            _playerLevel.text = model.PlayerLevel;
            _stageImage.sprite = model.StageImage;
        }

        /// <summary>
        /// 選択済みのロードスロットを管理するクラスを注入する
        /// </summary>
        /// <param name="loadSlotManager"></param>
        public virtual void RequestSelectedCallback(ISelectedLoadSlotManager loadSlotManager)
        {
            // This overwrites the manager that both SelectOnInitial and OnSelect read, so it
            // should run before either of them relies on it.
            _selectedLoadSlotManager = loadSlotManager;
        }

        /// <summary>
        /// サブメニューで初期選択ができるとき、サブメニューボタンが押されたときにこの関数を呼び出す
        /// </summary>
        public virtual void SelectOnInitial()
        {
            // The manager is passed as it stands, so if RequestSelectedCallback has not run yet,
            // the helper gets whatever value the field holds.
            _initializeSelectable.Initial(_selectedLoadSlotManager);
        }

        /// <summary>
        /// ボタンが押されたときにこの関数を呼び出す
        /// </summary>
        public void OnClick()
        {
            // The slot itself does no checking; whatever happens for the given folder name is
            // decided inside LoadInteractor.Load.
            _loadInteractor.Load(_saveFileName);
        }

        /// <summary>
        /// 選択中に呼び出される
        /// </summary>
        /// <param name="eventData"></param>
        void ISelectHandler.OnSelect(BaseEventData eventData)
        {
            // Passing this lets the manager record which slot is focused; if no manager has been
            // set, the selection is silently ignored.
            _selectedLoadSlotManager?.ChangeSelectedLoadSlot(this);
        }
    }
}
