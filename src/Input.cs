/*
 * Keeps this frame's and the previous frame's keyboard state. Update must run once per frame
 * before any query, which World.Update does first. IsKeyPress and IsKeyRelease are then true only
 * on the frame the key changes.
 */
using Microsoft.Xna.Framework.Input;

namespace Shooter
{
    class Input
    {
        public KeyboardState CurrentKeyboardState;
        public KeyboardState PreviousKeyboardState;
        public void Update()
        {
            this.PreviousKeyboardState = this.CurrentKeyboardState;
            this.CurrentKeyboardState = Keyboard.GetState();
        }
        public bool IsKeyPress(Keys key)
        {
            return this.CurrentKeyboardState.IsKeyDown(key) && this.PreviousKeyboardState.IsKeyUp(key);
        }
        public bool IsKeyRelease(Keys key)
        {
            return this.CurrentKeyboardState.IsKeyUp(key) && this.PreviousKeyboardState.IsKeyDown(key);
        }
    }
}
