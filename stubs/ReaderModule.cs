using NORTATRO.PELDEZA.Drive.BaseIntf;

namespace NORTATRO.PELDEZA.Drive.BaseIntf
{
    /// <summary>
    /// Stand-in for the card reader module v8.1's interface.
    /// </summary>
    public interface IReadCard
    {
        bool Init(ref string error, string param);

        ReaderModel ReadCard(string inData);
    }

    /// <summary>
    /// A read: ResultCode 1 read, -1 no card.
    /// </summary>
    public class ReaderModel
    {
        public int ResultCode { get; set; }
        public string IDCardNo { get; set; }
        public string Name { get; set; }
    }

    public static class ReaderBase
    {
        /// <summary>
        /// Makes the reader of that model; with no model name the reader is left as it is.
        /// </summary>
        public static void CreateReader(ref IReadCard reader, string modelName)
        {
            if (!string.IsNullOrEmpty(modelName))
            {
                reader = new ReaderModule(modelName);
            }
        }
    }
}

namespace NORTATRO.PELDEZA.Drive
{
    /// <summary>
    /// Stand-in for a v8.1 reader module: a card is the file "v81-&lt;model name&gt;" holding
    /// "IDCardNo|Name"; a health code given as inData is resolved by the health-code platform.
    /// </summary>
    public class ReaderModule : IReadCard
    {
        private readonly string modelName;

        public ReaderModule(string modelName)
        {
            this.modelName = modelName;
        }

        public bool Init(ref string error, string param)
        {
            error = string.Empty;
            return true;
        }

        public ReaderModel ReadCard(string inData)
        {
            string[] card;
            if (string.IsNullOrEmpty(inData))
            {
                string text = DeviceFiles.Take("v81-" + modelName);
                card = text == null ? null : text.Split('|');
            }
            else
            {
                string cardNo = new ElectronicHealthCard.ElectronicHealthCard().getCardNo(inData);
                card = cardNo == string.Empty ? null : new[] { cardNo };
            }
            if (card == null)
            {
                return new ReaderModel { ResultCode = -1 };
            }
            return new ReaderModel { ResultCode = 1, IDCardNo = card[0], Name = card.Length > 1 ? card[1] : string.Empty };
        }
    }
}
