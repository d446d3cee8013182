/*
 * Holds process-wide session values as static strings (user, store, customer phone, point
 * settings, URL, socket endpoint, receipt, key list and payment) plus a growing list of app
 * barcodes. Every member is static, so all code in the program reads and writes one shared copy,
 * and a value lasts until it is overwritten or the process ends. The string properties pass
 * straight through to private backing fields with no checks or locking, so each reads null until
 * its setter runs.
 */
using System.Collections;

namespace Windy
{
    public static class GlobalLoginVO
    {
        private static string UserId;
        public static string UserIds
        {
            get { return UserId; }
            set { UserId = value; }
        }

        private static string StoreSeq;
        public static string StoreSeqs
        {
            get { return StoreSeq; }
            set { StoreSeq = value; }
        }

        private static string StoreName;
        public static string StoreNames
        {
            get { return StoreName; }
            set { StoreName = value; }
        }

        private static string CustomerPhoneNumber;
        public static string CustomerPhoneNumbers
        {
            get { return CustomerPhoneNumber; }
            set { CustomerPhoneNumber = value; }
        }

        private static string PointType;
        public static string PointTypes
        {
            get { return PointType; }
            set { PointType = value; }
        }

        private static string PointState;
        public static string PointStates
        {
            get { return PointState; }
            set { PointState = value; }
        }

        private static string UrlStr;
        public static string UrlStrs
        {
            get { return UrlStr; }
            set { UrlStr = value; }
        }

        /// <summary>
        /// The socket address and port are both kept as unvalidated text, so any conversion to a
        /// number happens wherever they are read.
        /// </summary>
        private static string SocketIp;
        public static string SocketIps
        {
            get { return SocketIp; }
            set { SocketIp = value; }
        }
        
        private static string SocketPort;
        public static string SocketPorts
        {
            get { return SocketPort; }
            set { SocketPort = value; }
        }

        private static string HeloFriendCount;
        public static string HeloFriendCounts
        {
            get { return HeloFriendCount; }
            set { HeloFriendCount = value; }
        }

        private static string SocketName;
        public static string SocketNames
        {
            get { return SocketName; }
            set { SocketName = value; }
        }

        private static ArrayList BarcodeList; // 앱바코드
        public static ArrayList BarcodeLists
        {
            // The list is created on first read, so this getter never returns null and callers can
            // add to or clear the returned list directly.
            get
            {
                if (BarcodeList == null)
                {
                    BarcodeList = new ArrayList();
                }
                return BarcodeList;
            }
            // Assignment appends instead of replacing: setting "A" and then "B" leaves two
            // elements, A and B. Assigning an ArrayList adds that whole list as one nested
            // element.
            set
            {
                if (BarcodeList == null)
                {
                    BarcodeList = new ArrayList();
                }
                BarcodeList.Add(value);
            }
        }

        private static string Receipt;
        public static string Receipts
        {
            get { return Receipt; }
            set { Receipt = value; }
        }

        private static string KeyList;
        public static string KeyLists 
        { 
            get { return KeyList;}
            set { KeyList = value; }
        }

        private static string Payment;
        public static string Payments
        {
            get { return Payment; }
            set { Payment = value; }
        }


    }
}
