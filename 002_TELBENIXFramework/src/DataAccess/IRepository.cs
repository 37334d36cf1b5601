using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;
using TELBENIX.Framework.DataAccess.Query.Server;
using TELBENIX.Framework.DataContract;
using TELBENIX.Framework.Domain;

namespace TELBENIX.Framework.DataAccess
{
    /// <summary>
    /// 仓储的接口定义(一个仓储只能访问一张表).
    /// </summary>
    /// <typeparam name="T">操作的表</typeparam>
    public interface IRepository<T> : IDisposable where T : DomainObject
    {
        /// <summary>
        /// 创建一个实体
        /// </summary>
        T Create();

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="entity">数据实体</param>
        T Insert(T entity, bool isSave = true);

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entity">数据实体</param>
        bool Update(T entity);

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entity">数据实体</param>
        void Delete(T entity, bool isSave = true);

        /// <summary>
        /// 提交数据
        /// </summary>
        bool SaveChanges();

        /// <summary>
        /// 获取实例的条数
        /// </summary>
        int Count { get; }


        /// <summary>
        /// 通过ID查询
        /// </summary>
        /// <param name="id">主键值</param>
        T FindById(Object id);

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns>数据实体</returns>
        List<T> FindAll(); 

        /// <summary>
        /// 依据查询参数获取一页数据
        /// </summary>
        /// <typeparam name="TKey">排序条件类型</typeparam>
        /// <param name="query">查询参数</param>
        /// <param name="orderHandler">排序条件</param>
        /// <returns>响应对象</returns>
        Response<T> GetResponse<TKey>(IQuery<T> query, Expression<Func<T, TKey>> orderHandler);

        /// <summary>
        /// 依据查询参数获取一页数据(房型最低价格)
        /// </summary>
        /// <typeparam name="TKey">排序条件类型</typeparam>
        /// <param name="query">查询参数</param>
        /// <param name="orderHandler">排序条件</param>
        /// <returns>响应对象</returns>
        Response<T> GetRoomItemPriceResponse<TKey>(IQuery<T> query, Expression<Func<T, TKey>> orderHandler);

         /// <summary>
         /// 依据查询参数获取一页数据(仅限测试)
         /// </summary>
        Response<T> GetResponse(Query.Client.QueryObject<T> queryobj);


        /// <summary>
        /// 获得数据对象上下文,本方法潜在意义：
        /// 1.可以扩充一些功能专用的数据访问,
        /// 但是这些功能不适用于其他DAL,否则应直接扩充本类。
        /// </summary>
        DbContext Context { get; }

        /// <summary>
        /// 获取当前正在操作的数据集
        /// </summary>
        IDbSet<T> Set { get; } 
        
        /// <summary>
        /// 删除集合
        /// </summary>
        int Delete(IEnumerable<T> entities);

        /// <summary>
        /// 按条件进行删除
        /// </summary>
        /// <param name="handler">条件处理</param>
        int Delete(Expression<Func<T, Boolean>> handler);

        /// <summary>
        /// 更新集合
        /// </summary>
        List<T> UpdateSet(List<T> set);

        /// <summary>
        /// 新增或者修改集合
        /// </summary>
        List<T> ChangeSet(List<T> set);
    }
}
