/*
 * Holds employee and project records that register themselves in a static list kept per class when
 * they are constructed. Each constructor sets its fields, then adds the object only if no listed
 * object has the same nom.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Programs.Zeller
{
    public abstract class ZellerDataObject 
    {
        public string nom = "";
    }
    public class ZellerDataEmployee : ZellerDataObject
	{
        public EmployeeAccessRights accessRights;
        public EmployeeStatus status;
        public EmployeeNationality nationality;
        public EmployeeOnSite onSite;

        public ZellerDataEmployee(string _nom, EmployeeNationality _nationality, EmployeeAccessRights _accessRights, EmployeeOnSite _onSite, EmployeeStatus _status) 
        {
            nom =  _nom;
            nationality =  _nationality;
            accessRights =  _accessRights;
            status =  _status;
            onSite =  _onSite;
            // The name match is exact and case-sensitive; a second object with a name already in
            // the list is still built but stays out of liste.
            if(!liste.Any(a => a.nom == _nom))
            {
                liste.Add(this);
            }
        }

        public static List<ZellerDataEmployee> liste = new List<ZellerDataEmployee>();
    }
	public class ZellerDataProject : ZellerDataObject
	{
        public string assignation;
        public ProjectType typeP;
        public ProjectStatus status;

        public ZellerDataProject(string _nom, string _assignation, ProjectType _typeP, ProjectStatus _status)
        {
            nom =  _nom;
            assignation =  _assignation;
            typeP =  _typeP;
            status =  _status;
            if(!liste.Any(a => a.nom == _nom))
            {
                liste.Add(this);
            }
        }

        /// <summary>
        /// This list is separate from the employee list, so a project may share a name with an
        /// employee.
        /// </summary>
        public static List<ZellerDataProject> liste = new List<ZellerDataProject>();
    }
}
