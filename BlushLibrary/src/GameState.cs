/*
 * Declares an empty GameState type with no fields or behavior, only a parameterless constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Box2DX.Dynamics;
using Box2DX.Collision;
using Box2DX.Common;
using System.Xml.Serialization;

namespace BlushLibrary
{
    public class GameState
    {
        public GameState()
        {
        }
    }
}
