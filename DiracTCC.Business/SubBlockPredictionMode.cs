namespace DiracTCC.Business
{
    /// <summary>
    /// Enumeração dos Modos de Predição: Intra, Ref 1 Only, Ref 2 Only e Ref1AndRef2
    /// </summary>    
    public enum SubBlockPredictionMode
    {
        /// <summary>
        /// Intra predicts without using either reference picture.
        /// </summary>
        Intra,
        Ref1Only,
        Ref2Only,
        Ref1AndRef2
    }
}
