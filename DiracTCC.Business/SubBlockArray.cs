/*
 * Indexes sub-block data by grid position, using the text "x,y" as the dictionary key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DiracTCC.Business
{ 
    public class SubBlockArray
    {
        public Dictionary<string, SubBlockInfo> subBlocks;

        public SubBlockArray()
        {
            this.subBlocks = new Dictionary<string, SubBlockInfo>();
        }

        public void AddSubBlockInfo(int x, int y, double cost, SubBlockSplitMode mode, SubBlockPredictionMode[] predictionModes)
        {
           // Dictionary.Add throws if an entry for the same x,y pair is added a second time.
           subBlocks.Add(x.ToString() + "," + y.ToString(), new SubBlockInfo() { Cost = cost, SplitMode = mode, PredictionModes = predictionModes });
        }

        /// <summary>
        /// Never returns null: a position that was not stored gives a new default SubBlockInfo with
        /// cost 0 and null prediction modes.
        /// </summary>
        public SubBlockInfo GetSubBlock(int x, int y)
        {
            if (this.subBlocks.Keys.Contains(x.ToString() + "," + y.ToString()))
            {
                return this.subBlocks[x.ToString() + "," + y.ToString()];
            }
            return new SubBlockInfo();
        }
    }
}
