namespace NORTATRO.PELDEZA.Client.BFL
{
    /// <summary>
    /// The kiosks' main forms construct these on load and use nothing more of them.
    /// </summary>
    public class ConfigsBFL
    {
        public ConfigsBFL(bool load)
        {
        }
    }

    public class LoginBFL
    {
    }
}
