/*
 * Gives scene scripts a shared base. On Awake it registers itself as the static Instance, lets
 * subclasses adjust the camera through ResizeCamera and loads the saved sound flag into
 * SoundManager.
 */
using Core.Model;
using UnityEngine;

namespace Core.View
{
    public abstract class SceneBase : MonoBehaviour
    {
        public static SceneBase Instance;

        private void Awake()
        {
            Instance = this;
            ResizeCamera();
            SoundManager.isSound = DataManager.IsSound();
        }

        public virtual void ExitEvent()
        {
        }

        public virtual void LoadScene()
        {
            SoundManager.isSound = false;
        }

        public virtual void ResizeCamera()
        {
        }
    }
}
