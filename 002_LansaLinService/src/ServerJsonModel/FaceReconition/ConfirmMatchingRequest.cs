/*
 * Builds the body of a face match confirmation request. It holds a search identifier, an identity
 * card number, the operator's id, a flag choosing merge or split confirmation, and a list of
 * per-face confirmation entries. Each public property only reads and writes its private backing
 * field, with no checks, so any string, integer or list passes through unchanged.
 */
using System;
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 比对确认(新)请求json
    /// </summary>
    public class ConfirmMatchingRequest
    {
        private string guid;
        /// <summary>
        /// 搜索唯一标识
        /// </summary>
        public string Guid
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

        private string idcard;
        /// <summary>
        /// 身份证号码
        /// </summary>
        public string IdCard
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

        private string userid;
        /// <summary>
        /// 操作人ID
        /// </summary>
        public string UserId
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

        /// <summary>
        /// Only 0 and 1 are documented, but any other integer is stored as given.
        /// </summary>
        private int flag;
        /// <summary>
        /// 标识，0：合并确认，1：拆分确认
        /// </summary>
        public int Flag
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

        /// <summary>
        /// Stays null until assigned, because nothing here creates an empty list.
        /// </summary>
        private List<FaceConfirmInfoNew> data;
        /// <summary>
        /// 人脸确认信息
        /// </summary>
        public List<FaceConfirmInfoNew> Data
        {
            get
            {
                return data;
            }

            set
            {
                data = value;
            }
        }
    }
}
