/*
 * Carries the page number and page size as serializable data-contract members. They default to
 * page 1 and 20 rows per page, and values are stored without range checks.
 */
using System.Runtime.Serialization;

namespace TELBENIX.Framework.DataAccess.Query.Base
{
    /// <summary>
    /// 分页条件
    /// </summary>
    [DataContract]
    public class PagingStatement
    {
        private int _pageindex=1;
        [DataMember]
        public int PageIndex
        {
            get { return _pageindex; }
            set { _pageindex = value; }
        }

        private int _pagesize=20;
        [DataMember]
        public int PageSize
        {
            get { return _pagesize; }
            set { _pagesize = value; }
        }
    }
}
