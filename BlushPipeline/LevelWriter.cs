using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using BlushLibrary;

namespace BlushPipeline
{
    /// <summary>
    /// Writes a Level for BlushLibrary.LevelContentReader, field for field in the order that
    /// reader reads them. The object lists and the character go through WriteObject, so the
    /// runtime reads them with MonoGame's list and reflective readers.
    /// </summary>
    [ContentTypeWriter]
    public class LevelWriter : ContentTypeWriter<Level>
    {
        protected override void Write(ContentWriter output, Level value)
        {
            output.Write(value.MovePar);
            output.Write(value.ID);
            output.Write(value.Gravity);
            output.Write(value.BgId);
            output.Write(value.SongId);
            output.WriteObject(value.PlatformList);
            output.WriteObject(value.BucketList);
            output.WriteObject(value.TokenList);
            output.WriteObject(value.MinionList);
            output.WriteObject(value.SignList);
            output.WriteObject(value.Character);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "BlushLibrary.LevelContentReader, BlushLibrary";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "BlushLibrary.Level, BlushLibrary";
        }
    }
}
