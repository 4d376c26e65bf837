using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;


namespace UnitySampleAssets._2D
{
    [RequireComponent(typeof (PlatformerCharacter2D))]
    public class Platformer2DUserControl : MonoBehaviour
    {
        private PlatformerCharacter2D character;
        private bool jump;


        void Awake()
        {
            character = GetComponent<PlatformerCharacter2D>();
        }


        private void Update()
        {
            // Once set, jump stays true until FixedUpdate uses it, so a press between physics
            // steps isn't overwritten by a later false read.
            if (!jump)
            {
                // Read the jump input in Update so button presses aren't missed.
                jump = CrossPlatformInputManager.GetButtonDown("Jump");
            }
        }


        private void FixedUpdate()
        {
            // Read the inputs.
            bool crouch = Input.GetKey(KeyCode.LeftControl);
            float h = CrossPlatformInputManager.GetAxis("Horizontal");
            // Pass all parameters to the character control script.
            character.Move(h, crouch, jump);
            // Cleared only after Move has received it, so one press gives one jump.
            jump = false;
        }
    }
}
