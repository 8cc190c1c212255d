namespace Nordavo.Utils
{
    /// <summary>
    /// Bounds of a generated password's length.
    /// </summary>
    public class PasswordGenerator
    {
        public int Minimum { get; set; }

        public int Maximum { get; set; }
    }
}
