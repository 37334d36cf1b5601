/*
 * Carries a call's outcome together with its paging state. The outcome is a success flag and an
 * error message, which outside code changes only through SetIsSuccess and SetErrorMsg. The paging
 * state is page index, page size and total row count, and all of these are DataMember fields for
 * serialization. PageCount is not serialized; it is computed on each read from RowCount and
 * PageSize. A new instance starts on page 1 with 20 rows per page.
 */
using System.Runtime.Serialization;

namespace TELBENIX.Framework.DataContract
{
    /// <summary>
    /// 封装了响应结果的返回结果集。
    /// </summary>
    [DataContract]
    public class Response : IResponse
    {
        /// <summary>
        /// 开始构造。
        /// </summary>
        public Response()
        {
            // Page numbering starts at 1, not 0.
            _pageIndex = 1;
            _pageSize = 20;
        }

        [DataMember]
        public int PageIndex
        {
            get
            {
                return _pageIndex;
            }
            set
            {
                _pageIndex = value;
            }
        }
        private int _pageIndex;

        /// <summary>
        /// 此值只能大于等于1。
        /// </summary>
        [DataMember]
        public int PageSize
        {
            get
            {
                return _pageSize;
            }
            set
            {
                // The >= 1 rule is left to callers; PageCount divides by this value whenever
                // RowCount is nonzero.
                _pageSize = value;
            }
        }
        private int _pageSize;

        [DataMember]
        public int RowCount
        {
            get { return this.rowCount; }
            set { this.rowCount = value; }
        }
        private int rowCount;

        public int PageCount
        {
            get
            {
                // Returning early on zero rows gives 0 pages without dividing.
                if (RowCount == 0)
                {
                    return 0;
                }
                else if (RowCount % PageSize == 0)
                {
                    // An exact fit needs no extra page: 40 rows at 20 per page gives 2.
                    return RowCount / PageSize;
                }
                else
                {
                    // A partial last page adds one: 45 rows at 20 per page gives 45 / 20 = 2, plus
                    // 1, so 3.
                    return RowCount / PageSize + 1;
                }
            }
        }

        [DataMember]
        public bool IsSuccess
        {
            get { return this.isSuccess; }
            // The setter is private, so outside code sets the flag only through SetIsSuccess; it
            // is false until then.
            private set { this.isSuccess = value; }
        }
        private bool isSuccess;

        [DataMember]
        public string ErrorMsg
        {
            get { return this.errorMsg; }
            private set { this.errorMsg = value; }
        }
        /// <summary>
        /// Stays null until SetErrorMsg is called.
        /// </summary>
        private string errorMsg;

        /// <summary>
        /// 设置IsSuccess：SetIsSuccess(bool isSuccess)。
        /// </summary>
        public void SetIsSuccess(bool isSuccess)
        {
            this.IsSuccess = isSuccess;
        }

        /// <summary>
        /// 设置ErrorMsg：SetErrorMsg(string errorMsg)。
        /// </summary>
        public void SetErrorMsg(string errorMsg)
        {
            this.ErrorMsg = errorMsg;
        }
    }
}
