namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// The two waveform kinds that the waveform streaming contract carries: DBL and CDB.
    /// </summary>
    public enum WaveformTypeDataType
    {
        Double,
        ComplexDouble
    }
}
