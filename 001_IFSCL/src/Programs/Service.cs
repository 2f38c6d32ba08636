/*
 * Every Service stores its type and adds itself to the shared static list as soon as it is
 * constructed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    public class Service
    {
        public static List<Service> liste = new List<Service>();
        private ServiceType serviceType;
        private bool state = true;

        public Service(ServiceType _serviceType)
        {
            this.serviceType = _serviceType;

            liste.Add(this);
        }
    }
}
