/*
 * Shows and hides a Doozy UIView as a load menu, and each call can be awaited until the view's
 * visibility has actually changed.
 */
using System;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.CompilerServices;
using Doozy.Engine.UI;
using ST.Save.FrameWorks_Drivers;
using ST.UIManager;
using UnityEngine;

namespace ST.Save.Frameworks_Drivers
{
    public class LoadMenu : MonoBehaviour
    {
        public UIView _loadMenuView;
        public UIView _selectView;
        public RetreatLoadMenu _retreatLoadMenu;

        public async UniTask Advanced()
        {
            _loadMenuView.Show();
            // Polls each frame, so this finishes only once isVisible reports true; if the view
            // never becomes visible, it never completes.
            await UniTask.WaitUntil(() => _loadMenuView.isVisible);
        }

        public async UniTask Retreated()
        {
            _loadMenuView.Hide();
            // Polls the same way, finishing once isVisible turns false.
            await UniTask.WaitWhile(() => _loadMenuView.isVisible);
        }
    }
}
