/*
 * Central creation point for templates: each call returns a new NVelocityTemplate.
 */
using NVelocity;
using NVelocity.App;
using NVelocity.Runtime;

namespace TELBENIX.Framework.Template
{
    public class TemplateFactory
    {
        public static ITemplate CreateTemplate()
        {
            return new NVelocityTemplate();
        }      
    }
}
