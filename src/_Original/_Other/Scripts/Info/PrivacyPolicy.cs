using System;
using UnityEngine;

namespace MIVEFEN.Other.Info
{
    // The privacy-policy consent popup: a tap on it accepts, Close() (the back key) cancels.
    public class PrivacyPolicy : MonoBehaviour, IClickable
    {
        // Called once per showing; the handlers are dropped after the call.
        public static event Action<bool> onClosed;

        public void ShowPopup()
        {
            gameObject.SetActive(true);
        }

        public void Close()
        {
            Hide(true);
        }

        public float Clicked()
        {
            Hide(false);
            return 0.5f;
        }

        private void Hide(bool canceled)
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            gameObject.SetActive(false);
            Action<bool> handlers = onClosed;
            onClosed = null;
            if (handlers != null)
            {
                handlers(canceled);
            }
        }
    }
}
