/*
 * Wraps a web service ERPJob for use on the client side. Its properties read and write the wrapped
 * job, ToProxyClass builds a separate ERPJob from those values, and ToArray wraps a server array
 * into a list of these wrappers.
 */
using System;
using System.Collections.Generic;
using Autodesk.Connectivity.WebServices;
 
namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public class Job
    {
        private ERPJob m_serverState;
 
        public Job(ERPJob serverState)
        {
            m_serverState = serverState;
        }
 
        public string ID
        {
            get { return m_serverState.Id; }
            set { m_serverState.Id = value; }
        }
 
        public string MessageID
        {
            get { return m_serverState.MsgId; }
            set { m_serverState.MsgId = value; }
        }
 
        public string Title
        {
            get { return m_serverState.Title; }
            set { m_serverState.Title = value; }
        }
 
        public string Name
        {
            get { return m_serverState.Name; }
            set { m_serverState.Name = value; }
        }
 
        /// <summary>
        /// Read-only; cast from the web service JobType by numeric value, and ToProxyClass casts it
        /// back the same way.
        /// </summary>
        public JobType JobType
        {
            get { return (JobType)m_serverState.JobTyp ; }
        }
 
        public string Description
        {
            get { return m_serverState.Descr; }
            set { m_serverState.Descr = value; }
        }
 
        public string PackageUri
        {
            get { return m_serverState.PkgURI; }
            set { m_serverState.PkgURI = value; }
        }
 
        /// <summary>
        /// Maps to the server's ItemCount, so it is a count, not a collection.
        /// </summary>
        public long Items
        {
            get { return m_serverState.ItemCount; }
            set { m_serverState.ItemCount = value; }
        }
 
        public DateTime CreateDateTime
        {
            get { return m_serverState.CreateDate; }
            set { m_serverState.CreateDate = value; }
        }
 
        /// <summary>
        /// Builds a new ERPJob from the properties, so later edits to either object do not affect
        /// the other.
        /// </summary>
        public ERPJob ToProxyClass()
        {
            return new ERPJob()
            {
                CreateDate = CreateDateTime,
                Title = Title,
                PkgURI = PackageUri,
                Name = Name,
                MsgId = MessageID,
                Id = ID,
                JobTyp = (Autodesk.Connectivity.WebServices.JobType)JobType,
                ItemCount = Items,
                Descr = Description
            };
        }
 
        /// <summary>
        /// Returns null, not an empty list, for null or empty input. Each entry is wrapped without
        /// copying: for 3 server jobs it returns 3 wrappers over those same 3 objects.
        /// </summary>
        public static List<Job> ToArray(ERPJob[] jobsArrayFromProxy)
        {
            List<Job> jobsArray = null;
 
            if (jobsArrayFromProxy != null && jobsArrayFromProxy.Length > 0)
            {
                jobsArray = new List<Job>(jobsArrayFromProxy.Length);
 
                for (int i = 0; i < jobsArrayFromProxy.Length; ++i)
                {
                    jobsArray.Add(new Job(jobsArrayFromProxy[i]));
                }
            }
 
            return jobsArray;
        }
    }
}
