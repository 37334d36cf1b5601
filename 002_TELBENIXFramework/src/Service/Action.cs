/*
 * Base class for business operations built as a template. Execute calls a fixed series of
 * overridable hooks (begin, permission check, business check, before, executing, after) and then
 * writes a success log. Any exception is logged as a failure with the action name and detail, then
 * rethrown, and ExecuteFinally runs in every case. Subclasses override the hooks they need, plus
 * GetActionName, GetLogDetail and GetResult.
 */
using System;
using TELBENIX.Framework.Exceptions;
using TELBENIX.Framework.Helper;

namespace TELBENIX.Framework.Service
{

    /// <summary>
    /// 提供业务操作方法基类
    /// </summary>
    public abstract class Action : IAction, IDisposable
    {
        private ILog _log = null;

        /// <summary>
        /// 记录事件日志
        /// </summary>
        protected ILog Log
        {
            get
            {
                return _log;
            }
        }

        /// <summary>
        /// Action默认构造函数
        /// </summary>
        public Action()
        {
            // The logger is created for the runtime type, so each subclass logs under its own
            // type.
            _log = Framework.Log.GetLogger(this.GetType());
        }

        /// <summary>
        /// Action运行入口
        /// </summary>
        public void Execute()
        {
            try
            {
                // Order matters: the validation hooks run before any work, so a throw from
                // ValidatePermission or ValidateBusiness stops Executing from running.
                ExecuteBegin();
                ValidatePermission();
                ValidateBusiness();
                ExecuteBefore();
                Executing();
                ExecuteAfter();
                // Only reached when every hook returned normally.
                WriteLog(this.Log);
            }
            catch (Warning ex)
            {
                WriteErrorLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                // Other exceptions are wrapped only so they can go through WriteErrorLog; the
                // caller receives the original exception, not the wrapper.
                var warning = new Warning(ex.Message, ex);
                WriteErrorLog(warning);
                throw ex;
            }
            finally
            {
                ExecuteFinally();
            }
        }

        /// <summary>
        /// 获取输出结果
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public virtual T GetResult<T>()
        { 
            // Returns default(T) unless overridden, for example null for a reference type or 0 for
            // int.
            return default(T); 
        }

        /// <summary>
        /// ExecuteBegin
        /// </summary>
        protected virtual void ExecuteBegin()
        { }

        /// <summary>
        /// ValidatePermission
        /// </summary>
        protected virtual void ValidatePermission()
        { }

        /// <summary>
        /// ValidateBusiness
        /// </summary>
        protected virtual void ValidateBusiness()
        { }

        /// <summary>
        /// ExecuteBefore
        /// </summary>
        protected virtual void ExecuteBefore()
        { }

        /// <summary>
        /// 执行
        /// </summary>
        protected virtual void Executing()
        { }

        /// <summary>
        /// ExecuteAfter
        /// </summary>
        protected virtual void ExecuteAfter()
        { }

        /// <summary>
        /// ExecuteFinally
        /// </summary>
        protected virtual void ExecuteFinally()
        { }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="log">Log对象</param>
        protected virtual void WriteLog(ILog log)
        {
            log.Message.AppendLine("标题: {0}成功", GetActionName());
            log.Message.AppendLine("详细信息:");
            log.Message.AppendLine(GetLogDetail());
            this.Log.Info();
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="ex">Warning对象</param>
        protected virtual void WriteErrorLog(Warning ex)
        {
            // With an action name of "Save" the caption becomes "Save失败"; the default empty name
            // leaves just "失败".
            ex.Caption = string.Format("{0}失败", GetActionName());
            ex.Detail = GetLogDetail();
            this.Log.Error(ex);
        }

        /// <summary>
        /// 获取日志详细信息，内容在这里定义
        /// </summary>
        /// <returns></returns>
        protected virtual string GetLogDetail()
        {
            return string.Empty;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public virtual void Dispose()
        { }

        /// <summary>
        /// 获取当前执行动作名称
        /// </summary>
        /// <returns></returns>
        protected virtual string GetActionName()
        {
            return string.Empty;
        }
    }
}
