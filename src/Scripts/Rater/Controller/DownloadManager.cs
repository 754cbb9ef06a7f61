/*
 * Fetches text through a Unity WWW request and passes it to a success or failure callback, giving
 * up after about five seconds. GetText fails at once when the device reports no network; otherwise
 * it creates a GameObject that survives scene loads only to run the coroutine, and that object
 * destroys itself when the request ends.
 */
using System;
using System.Collections;
using UnityEngine;

namespace MIVEFEN.Rater.Controller
{
    public class DownloadManager : MonoBehaviour {
        
        static string Tag = "[DownloadManager] ";

        public static void GetText(WWW request, Action<String> onSuccess, Action<String> onFailure) {
            if (Application.internetReachability == NetworkReachability.NotReachable) {
                request.Dispose();
                onFailure("No internet");
                return;
            }

            var downloadingObject = new GameObject("DownloadManagerInstance");
            GameObject.DontDestroyOnLoad(downloadingObject);
            var instance = downloadingObject.AddComponent<DownloadManager>();
            instance.StartCoroutine(instance.GetTextFromUrl(request, onSuccess, onFailure));
        }

        private IEnumerator GetTextFromUrl(WWW request, Action<String> onSuccess, Action<String> onFailure) {
            yield return null; 

            // The five-second budget shrinks by the real time elapsed between polls, measured with
            // realtimeSinceStartup, while polls happen every tenth of a second.
            var waitTime =  5f;
            var lastTime = Time.realtimeSinceStartup;
            // The using block disposes the request on every outcome, the timeout included.
            using (request) {
                while (!request.isDone && waitTime >= 0)
                {
                    waitTime -= Time.realtimeSinceStartup - lastTime;
                    lastTime = Time.realtimeSinceStartup;
                    yield return new WaitForSeconds(0.1f);
                }

                // A request that completes during the poll in which the budget runs out is still
                // reported as timed out, because the timeout is checked first.
                if (waitTime < 0)
                {
                    Error("TimeOutError");
                    onFailure("Timed out");
                }
                else if (string.IsNullOrEmpty(request.error))
                {
                    onSuccess(request.text);
                }
                else
                {
                    Error(request.error);
                    onFailure(request.error);
                }
            }
            // Removing the host object ends this component, so each GetText call creates and
            // removes one object.
            GameObject.Destroy(gameObject);
        }

        void Error(string msg)
        {
        }
    }
}
