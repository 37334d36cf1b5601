/*
 * Base class for domain entities that adds validation and state flags. Reading IsValid runs
 * validation every time: the factory-made IValidation checks the object by its runtime type first,
 * and only if that passes does the overridable Validation hook run, with the error field passed by
 * ref. IsNew, IsDirty and IsDeleted are plain flags kept out of the entity mapping by NotMapped.
 */
using System;
using TELBENIX.Framework.Validation;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBENIX.Framework.Domain
{
    /// <summary>
    /// 领域模型基类
    /// </summary>
    public abstract class DomainObject : IValidationResult, ILogString
    {
        /// <summary>
        /// 领域是否合法
        /// </summary>
        public bool IsValid
        {
            get
            {
                // No result is cached; each read revalidates, and a failed base check throws
                // instead of returning false.
                return ValidationDomainObject();
            }
        }

        /// <summary>
        /// 错误信息, 当IsValid==false时
        /// </summary>
        public string ErrorMsg
        {
            get { return _errorMsg; }
        }

        /// <summary>
        /// Starts empty and keeps the last message written; passing the base check does not reset
        /// it.
        /// </summary>
        private string _errorMsg = String.Empty;

        /// <summary>
        /// 是否是新对象
        /// </summary>
        [NotMapped]
        public bool IsNew { get; set; }

        /// <summary>
        /// 是否发生过修改
        /// </summary>
        [NotMapped]
        public bool IsDirty { get; set; }

        /// <summary>
        /// 是否已被删除
        /// </summary>
        [NotMapped]
        public bool IsDeleted { get; set; }

        #region ILogString 成员

        /// <summary>
        /// 获得日志描述字串
        /// </summary>
        /// <returns></returns>
        public virtual string ToLogString()
        {
            return string.Empty;
        }
        #endregion

        #region 对象合法验收
        /// <summary>
        /// 验证本实体内部的合法性
        /// 验证信息存放到ErrorMsg中
        /// </summary>
        private bool ValidationDomainObject()
        {
            //预置的验收
            if (!ValidationBase()) return false;

            //自定义的验收
            return Validation(ref _errorMsg);
        }

        /// <summary>
        /// 自定义的验收
        /// </summary>
        /// <returns></returns>
        protected virtual bool Validation(ref String errorrMsg)
        {
            // Subclasses override this to add their own checks, writing any message into the ref
            // argument, which is the ErrorMsg backing field.
            return true;
        }

        /// <summary>
        /// 基础的验收
        /// </summary>
        /// <returns></returns>
        private bool ValidationBase()
        {
            // Validation runs against the runtime type, so attributes declared on the subclass are
            // checked.
            IValidation validation = ValidationFactory.CreateValidation();
            IValidationResult rs = validation.Validate(this.GetType(), this);
            if (rs.IsValid)
            {
                return true;
            }
            else
            {
                // On failure the message is stored and a Warning is thrown, so this method never
                // returns false; a false IsValid can only come from the Validation hook.
                _errorMsg = rs.ErrorMsg;
                throw new TELBENIX.Framework.Exceptions.Warning(rs.ErrorMsg);
            }
        }

        #endregion
    }
}
