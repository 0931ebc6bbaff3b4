namespace MyParts.Model
{   
    /// <summary>
    /// Type of the parameter value
    /// </summary>
    public enum ParamTypes
    {
        /// <summary>
        /// Numbering starts at 1, so a zero value does not match any parameter type and can be
        /// detected as unset.
        /// </summary>
        NUMBER = 1,
        MIN_MAX_RANGE,
        MIN_TYP_MAX,
        TEXT,
        ENUMERATION,
        BOOLEAN,
        DATE,
        /// <summary>
        /// DIMENSION holds three measurements, in the order width, height and depth.
        /// </summary>
        DIMENSION  // W x H x D
    }

}
