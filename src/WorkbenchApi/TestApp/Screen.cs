/*
 * Base for test screens; SetActive shows or hides the whole GameObject.
 */
using UnityEngine;

namespace WorkbenchApi.TestApp
{
    public class Screen : MonoBehaviour
    {
        public void SetActive(bool pActive)
        {
            gameObject.SetActive(pActive);
        }
    }
}
