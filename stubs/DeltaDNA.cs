// Stand-in for the deltaDNA analytics SDK: nothing is sent; starting it makes the user id.
using System;

namespace DeltaDNA
{
    public class DDNA
    {
        public static readonly DDNA Instance = new DDNA();

        public string UserID { get; private set; }

        /// <summary>
        /// The first start makes the user id; later starts keep it.
        /// </summary>
        public void StartSDK()
        {
            if (UserID == null)
                UserID = Guid.NewGuid().ToString("N");
        }
    }
}
