/*
 * Attribute that supplies a pre-processor and a post-processor for a method, constructor or
 * property; several may be applied to one member.
 */
using System;

namespace DataManagement.Common.Logging.Utils
{
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple=true)]
  public class MethodInterceptAttribute : Attribute
  {
    public MethodInterceptAttribute(System.Type processorType)
    {
      // Two separate instances are created, one per role; a type implementing only one interface
      // leaves the other property null.
      m_preProcessor = Activator.CreateInstance(processorType) as IPreProcessor;
      m_postProcessor = Activator.CreateInstance(processorType) as IPostProcessor;
    }

    public MethodInterceptAttribute(object processorObj)
    {
      // A single object serves both roles when it implements both interfaces.
      m_preProcessor = processorObj as IPreProcessor;
      m_postProcessor = processorObj as IPostProcessor;
    }

    public IPreProcessor PreProcessor
    {
      get
      {
        return m_preProcessor;
      }
    }

    public IPostProcessor PostProcessor
    {
      get
      {
        return m_postProcessor;
      }
    }

    private IPreProcessor m_preProcessor;
    private IPostProcessor m_postProcessor;
  }
}
