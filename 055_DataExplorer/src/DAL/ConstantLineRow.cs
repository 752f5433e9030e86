namespace DataExplorer.DAL
{
    /// <summary>
    /// Object representation of a constant line parametrization.
    /// </summary>
    public class ConstantLineRow
    {
        /// <summary>
        /// Constant line ID.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Represents if the constant line is used or not.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Constant line value.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Constant line description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Constant line color.
        /// </summary>
        public int Color { get; set; }

        /// <summary>Measurement block, channel, label and units of the line (MainView copies them with the row).</summary>
        public int Block { get; set; }

        public int Channel { get; set; }

        public string Label { get; set; }

        public string Unit { get; set; }

        public string UnitI1 { get; set; }

        public string UnitI2 { get; set; }

        /// <summary>The Lden period the line stands for.</summary>
        public LdenType LdenType { get; set; }

        /// <summary>An extreme line is not drawn as a constant line on the main chart.</summary>
        public bool IsExtremeLine { get; set; }

        /// <summary>The chart line that shows this row.</summary>
        public object Tag { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        internal ConstantLineRow()
        {
        }

        /// <summary>
        /// Specific constructor.
        /// </summary>
        /// <param name="id">Constant line ID.</param>
        /// <param name="enabled">Represents if the constant line is used by default.</param>
        /// <param name="value">Constant line value.</param>
        /// <param name="description">Constant line description.</param>
        /// <param name="color">Constant line color.</param>
        internal ConstantLineRow(int id, bool enabled, double value, string description, int color)
        {
            // The constructor copies every field unchanged; range or colour checks happen nowhere
            // in this class.
            ID = id;
            Enabled = enabled;
            Value = value;
            Description = description;
            Color = color;
        }
    }

    /// <summary>The periods of the day-evening-night level Lden.</summary>
    public enum LdenType
    {
        Day,
        Evening,
        Night
    }
}
