/*
 * Cost, split mode and one prediction mode per split part of a sub-block.
 */
namespace DiracTCC.Business
{
    public class SubBlockInfo
    {
        public double Cost { get; set; }

        public SubBlockSplitMode SplitMode { get; set; }

        public SubBlockPredictionMode[] PredictionModes { get; set; }
    }
}
