// Stand-ins for the kiosk's card readers: each reads its card from a file in the devices folder
// (DeviceFiles) and deletes it, as a card taken out; with no file there is no card.
using System.Text;

namespace NORTATRO.PELDEZA.Drive.Dev.sfz_sz
{
    /// <summary>
    /// Stand-in for the ID card reader: the ID number is the text of the file "sfz".
    /// </summary>
    public class YinanCardReader
    {
        public struct PERSONINFOW
        {
            public string cardId;
        }

        public void ReadCard(out PERSONINFOW info, out string message, int port)
        {
            info = new PERSONINFOW { cardId = DeviceFiles.Take("sfz") };
            message = info.cardId == null ? "没有检测到身份证" : string.Empty;
        }
    }
}

namespace NORTATRO.PELDEZA.Drive.Dev.sbk1
{
    /// <summary>
    /// Stand-in for the social security card reader: the card number is the text of "sbk".
    /// </summary>
    public class sbkReader
    {
        public string ReadCard()
        {
            return DeviceFiles.Take("sbk");
        }
    }
}

namespace NORTATRO.PELDEZA.Drive.MELBELIO
{
    /// <summary>
    /// Stand-in for the insurance card reader: the card's '|'-separated line is the text of "ybk".
    /// </summary>
    public class Mwic_32_Dev
    {
        public string ReadCardInfo()
        {
            return DeviceFiles.Take("ybk");
        }
    }
}

namespace NORTATRO.PELDEZA.Drive.DC_SSSE32
{
    /// <summary>
    /// Stand-in for the social security reader: the card's XML is the text of "ssse".
    /// </summary>
    public static class DC_SSSE32_Dev
    {
        public static bool ReadCardInfo(StringBuilder cardXml, StringBuilder personNo, StringBuilder other, string mode)
        {
            string text = DeviceFiles.Take("ssse");
            if (text == null)
            {
                return false;
            }
            cardXml.Append(text);
            return true;
        }
    }
}
