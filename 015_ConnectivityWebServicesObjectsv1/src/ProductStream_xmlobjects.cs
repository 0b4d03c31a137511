/*
 * Converts server-side workflow and product objects into XML-serializable web service types:
 * activity history entries, workflow activities, routing members with their role ids, and product
 * restrictions. Each type pairs a parameterless constructor, which XmlSerializer needs, with a
 * constructor that copies from server data. Static ToArray helpers walk an ArrayList and cast each
 * element to the expected server type. Activity and state names go through
 * ChangeOrders.GetWorkflowString to get display names. RoutingMembers pairs a member list with an
 * array of per-member role lists, so the two must line up index by index.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Core.Objects;
using Connectivity.Organization.Objects;
using Connectivity.Library.DataAccess;
using Connectivity.Platform.Common;
using Connectivity.Process.DataAccess;
using Connectivity.Process.Objects;
using Connectivity.Specialized.Objects;
using Connectivity.Content.Objects;
using Connectivity.ProductStream.Objects;
using Connectivity.Platform.Objects;


namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("ActivityHist")]
    public class ActivityHistory
    {
        /// <summary>
        /// Used by XmlSerializer; the fields keep their defaults of -1 ids, null strings and
        /// DateTime.MinValue.
        /// </summary>
        public ActivityHistory()
        {
        }

	     /// <summary>
	     /// Ids, execution time and user data are copied as they are, while the activity and state
	     /// names are mapped through GetWorkflowString, so only the display forms are kept.
	     /// </summary>
	     public ActivityHistory( WorkflowCaseActivityHistory svrObj )
		 {
            m_id            = svrObj.ActivityId;
            m_dispName      = Process.DataAccess.ChangeOrders.GetWorkflowString( svrObj.ActivityName );
            m_execTime      = svrObj.ExecutionTime;
            m_userId        = svrObj.UserId;
            m_userName      = svrObj.UserName;
            m_stateId       = svrObj.ActivityStateId;
            m_stateDispName = Process.DataAccess.ChangeOrders.GetWorkflowString( svrObj.ActivityStateName );
		 }

        public static ActivityHistory[] ToArray( ArrayList svrObjs )
        {
            // A null list and an empty list both give null, not a zero-length array.
            if ( svrObjs == null || svrObjs.Count == 0 ) return null;

            ActivityHistory[] arr = new ActivityHistory[ svrObjs.Count ];

            // Every element must be a WorkflowCaseActivityHistory, or the cast throws
            // InvalidCastException.
            for ( int i = 0; i < svrObjs.Count; i++ )
				arr[ i ] = new ActivityHistory( (WorkflowCaseActivityHistory)svrObjs[ i ] );

            return arr;
        }

        [XmlAttribute( AttributeName = "DispName")]    
        public string m_dispName = null;

        [XmlAttribute( AttributeName = "UserName")]    
        public string m_userName = null;

        [XmlAttribute( AttributeName = "StateDispName")]
		public string m_stateDispName = null;

        /// <summary>
        /// The -1 and MinValue defaults remain only on objects built with the parameterless
        /// constructor.
        /// </summary>
        [XmlAttribute( AttributeName = "Id")]            public long     m_id            = -1;
        [XmlAttribute( AttributeName = "ExecTime")]      public DateTime m_execTime      = System.DateTime.MinValue;
        [XmlAttribute( AttributeName = "UserId")]        public long     m_userId        = -1;
        [XmlAttribute( AttributeName = "StateId")]       public long     m_stateId       = -1;
    }


    [XmlType("ProductRestricArray")]
    public class ProductRestrictions
    {
        public ProductRestrictions()
        {
        }
    
        /// <summary>
        /// The wrapped array gets exactly restrictions.Count entries, converted in order; a null
        /// argument throws NullReferenceException when Count is read.
        /// </summary>
        public ProductRestrictions( Connectivity.Product.Objects.ProductRestrictions restrictions )
        {
		    m_restrictions = new ProductRestriction[restrictions.Count];
		    for ( int i = 0; i < restrictions.Count; i++ )
                m_restrictions[i] = new ProductRestriction( restrictions[i] );
        }
    
        [XmlElement( ElementName = "Restrics" )] public ProductRestriction[]   m_restrictions = null;
    }


    [XmlType("ProductRestric")]
    public class ProductRestriction
    {
        public ProductRestriction()
        {
        }

	    public ProductRestriction( Connectivity.Product.Objects.ProductRestriction restriction )
	    {
            // ProductLinkPreventsDeletion is reported as ProjectLinkPreventsDeletion, and the
            // third parameter is set to an empty string. The cast needs Parameters to be an object
            // array with at least three elements, or it throws. The write changes the array
            // returned by Parameters before that array is assigned below.
            if ( (ProductRestrictionCodes)restriction.Code == ProductRestrictionCodes.ProductLinkPreventsDeletion )
			{
				m_code = ProductRestrictionCodes.ProjectLinkPreventsDeletion;
				(( object [] ) restriction.Parameters ) [ 2 ] = "";
			}
			else
				m_code = (ProductRestrictionCodes)restriction.Code;

            m_parameters = restriction.Parameters;
        }

        /// <summary>
        /// InvalidCode remains only when the parameterless constructor is used.
        /// </summary>
        [XmlAttribute( AttributeName = "Code")]       public ProductRestrictionCodes   m_code  = ProductRestrictionCodes.InvalidCode;
        [XmlElement( ElementName    = "ParamArray")]  public object[]                  m_parameters = null;
    }


    [XmlType("Activity")]
    public class Activity
    {
        public Activity()
        {
        }

        public Activity( WorkflowActivity svrObj )
        {
            m_id             = svrObj.Id;
            m_name           = svrObj.Name;
            // Both the raw name and its GetWorkflowString display form are kept, unlike
            // ActivityHistory, which keeps only display names.
            m_dispName       = Process.DataAccess.ChangeOrders.GetWorkflowString( svrObj.Name );
        }

        public static Activity[] ToArray( ArrayList svrObjs )
        {
            // Only null returns null; an empty list gives a zero-length array.
            if ( svrObjs == null ) return null;

            Activity[] arr = new Activity[ svrObjs.Count ];

            for ( int i = 0; i < svrObjs.Count; i++ )
                arr[ i ] = new Activity( (WorkflowActivity)svrObjs[ i ] );

            return arr;
        }

        [XmlAttribute( AttributeName = "Id")]            public long     m_id             = -1;
        [XmlAttribute( AttributeName = "Name")]          public string   m_name           = null;
        [XmlAttribute( AttributeName = "DispName")]      public string   m_dispName       = null;
    }


    [XmlType("RoutingMembAndRoles")]
    public class RoutingMembers
    {
        public RoutingMembers()
        {
        }
        
        /// <summary>
        /// memberRoles[i] holds the WorkflowRole list for members[i]. Role definitions and the
        /// added and removed role lists are converted separately by RoutingRoleDef.ToArray.
        /// </summary>
        public RoutingMembers( ArrayList members, ArrayList[] memberRoles, ArrayList roleDefs, ArrayList rolesAdd, ArrayList rolesDel )
        {
            m_members  = RoutingMember.ToArray( members, memberRoles );
				        
		    m_roleDefs = RoutingRoleDef.ToArray( roleDefs, rolesAdd, rolesDel );
        }

        [XmlArray(    ElementName    = "MembArray")]     [XmlArrayItem(     ElementName = "RoutingMember")]       public RoutingMember[]  m_members  = null;
        [XmlArray(    ElementName    = "RoleDefArray" )]  [XmlArrayItem( ElementName = "RoutingRoleDef")]  public RoutingRoleDef[] m_roleDefs = null;
    }


    [XmlType("RoutingMemb")]
    public class RoutingMember
    {
        public RoutingMember()
        {
        }

        /// <summary>
        /// Only the Id of each WorkflowRole is kept, in list order; for example, roles with ids 4
        /// and 9 give m_roleIds {4, 9}. Null or empty roles leave m_roleIds null rather than an
        /// empty array.
        /// </summary>
        public RoutingMember( WorkflowRoutingMember svrObj, ArrayList roles )
        {
            m_userId = svrObj.UserId;
            m_userName = svrObj.UserName;

            int roleCount = roles != null ? roles.Count : 0;

            m_roleIds = roleCount > 0 ? new long[roleCount] : null;

            for ( int i = 0; i < roleCount; i++ )
            {
                WorkflowRole role = (WorkflowRole)roles[i];
                m_roleIds[i] = role.Id;
            }
        }

        /// <summary>
        /// Same conversion as the WorkflowRoutingMember overload, applied to case routing members.
        /// </summary>
        public RoutingMember( WorkflowCaseRoutingMember svrObj, ArrayList roles )
        {
            m_userId = svrObj.UserId;
            m_userName = svrObj.UserName;

            int roleCount = roles != null ? roles.Count : 0;

            m_roleIds = roleCount > 0 ? new long[roleCount] : null;

            for ( int i = 0; i < roleCount; i++ )
            {
                WorkflowRole role = (WorkflowRole)roles[i];
                m_roleIds[i] = role.Id;
            }
        }

        /// <summary>
        /// svrRoles[i] is read for each recognized member, so svrRoles needs at least as many
        /// entries as svrObjs. An element of neither routing-member type leaves a null slot in the
        /// result.
        /// </summary>
        public static RoutingMember[] ToArray( ArrayList svrObjs, ArrayList[] svrRoles )
        {
            if ( svrObjs == null || svrObjs.Count == 0 ) return null;

            RoutingMember[] arr = new RoutingMember[ svrObjs.Count ];

            for ( int i = 0; i < svrObjs.Count; i++ )
            {
                if ( svrObjs[i] is WorkflowRoutingMember )
                    arr[i] = new RoutingMember( (WorkflowRoutingMember)svrObjs[i], svrRoles[i] );
                else if ( svrObjs[i] is WorkflowCaseRoutingMember )
                    arr[i] = new RoutingMember( (WorkflowCaseRoutingMember)svrObjs[i], svrRoles[i] );
            }

            return arr;
        }

        [XmlAttribute( AttributeName = "UserId")]        public long     m_userId = -1;
        [XmlAttribute( AttributeName = "UserName")]      public string   m_userName = null;
        /// <summary>
        /// Serialized as a RoleIdArray element with RoleId children, and left out when null because
        /// the member has no roles.
        /// </summary>
        [XmlArray(     ElementName   = "RoleIdArray")]     [XmlArrayItem(     ElementName   = "RoleId")]          public long[]    m_roleIds = null;
    }
}
