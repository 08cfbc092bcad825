namespace DiracTCC.Business
{
    /// <summary>
    /// SubBlockSplitMode: Enumeração dos modos de hierarquia de blocos usado na predição
    /// </summary>
    public enum SubBlockSplitMode
    {
        /// <summary>
        /// None means the block is not split for prediction.
        /// </summary>
        None,
        Sub2x2,
        Sub4x4
    }
}
