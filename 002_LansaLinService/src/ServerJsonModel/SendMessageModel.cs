/*
 * Holds plain data for confirming face matches. FaceConfirmInfo pairs a top picture index with a
 * platform id, and FaceConfirmInfoNew adds an integer index and a similarity string.
 * FaceConfirmRequest bundles request identifiers with one FaceConfirmInfo. Every property only
 * reads or writes its private field with no checks, so any value, null included, is stored as
 * given.
 */
namespace LansaLin.Service.ServerJsonModel
{
    using System;

    public class FaceConfirmInfo
    {

        private string topPicIndex;

        private string platformID;
        public string TopPicIndex
        {
            get
            {
                return topPicIndex;
            }

            set
            {
                topPicIndex = value;
            }
        }
        public string PlatformID
        {
            get
            {
                return platformID;
            }

            set
            {
                platformID = value;
            }
        }
    }

    /// <summary>
    /// Similarity starts as the string "0" rather than null, so an instance whose similarity was
    /// never set still reports a value; Index, being an int, starts at 0.
    /// </summary>
    public class FaceConfirmInfoNew
    {

        /// <summary>
        /// 照片的平台唯一标识
        /// </summary>
        private string platformid;
        /// <summary>
        /// 照片的索引
        /// </summary>
        private int index;
        /// <summary>
        /// 照片的相识度
        /// </summary>
        private string similarity = "0";

        public string PlatformId
        {
            get
            {
                return platformid;
            }

            set
            {
                platformid = value;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }

            set
            {
                index = value;
            }
        }

        public string Similarity
        {
            get
            {
                return similarity;
            }

            set
            {
                similarity = value;
            }
        }
    }

    /// <summary>
    /// The public properties are upper-case wrappers over lower-case fields, so a serializer that
    /// works from public properties writes the keys GUID, FLAG, USERID, IDCARD and infolist.
    /// </summary>
    public class FaceConfirmRequest
    {
        private string guid;
        private string flag;
        private string userid;
        private string idcard;
        /// <summary>
        /// The casing here is reversed from the other members: the field is capitalised and its
        /// property infolist is lower-case. It holds a single FaceConfirmInfo, not a collection.
        /// </summary>
        private FaceConfirmInfo Infolist;

        public string GUID
        {
            get
            {
                return guid;
            }

            set
            {
                guid = value;
            }
        }


        public string FLAG
        {
            get
            {
                return flag;
            }

            set
            {
                flag = value;
            }
        }

        public string USERID
        {
            get
            {
                return userid;
            }

            set
            {
                userid = value;
            }
        }

        public string IDCARD
        {
            get
            {
                return idcard;
            }

            set
            {
                idcard = value;
            }
        }

        public FaceConfirmInfo infolist
        {
            get
            {
                return Infolist;
            }

            set
            {
                Infolist = value;
            }
        }
    }
}
