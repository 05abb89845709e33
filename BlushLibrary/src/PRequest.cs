/*
 * Wraps one integer instruction code. It is fixed at construction and read back through
 * getInstruction, and nothing checks its range.
 */
using Microsoft.Xna.Framework;

namespace BlushLibrary
{
    public class PRequest
    {
        //0: hasMinion
        //Different Instructions!!
        int instruction;
        //
        //Instruction: hasMinion
        //
        public PRequest(int instruction) {
            this.instruction = instruction;
        }

        public int getInstruction() {
            return instruction;
        }
    }
}
