/*
 * Cycles an Image through animationSprites at a capped rate, giving a looping busy indicator that
 * screens show and hide by activating its GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WorkbenchApi.TestApp
{

    public class ActivitySpinner : MonoBehaviour
    {
        public Sprite[] animationSprites;

        private int _currentSprite;
        private float _timeBetweenUpdates;
        private Image _image;

        private void Start()
        {
            _currentSprite = 0;
            _timeBetweenUpdates = 0f;
            _image = transform.GetComponent<Image>();
        }

        private void Update()
        {
            _timeBetweenUpdates += Time.deltaTime;

            //frame rate is limited to 15 frames per second
            if (_timeBetweenUpdates >= 0.0666666666666666666666666666667f)
            {
                // Resetting to zero rather than subtracting the threshold drops any overshoot, so
                // slow frames make the real rate fall below 15 per second.
                _timeBetweenUpdates = 0f;

                _image.sprite = animationSprites[_currentSprite];

                _currentSprite++;

                // Wraps to the first sprite after the last, so the sequence loops.
                if (_currentSprite >= animationSprites.Length) _currentSprite = 0;
            }
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
