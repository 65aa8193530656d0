/*
 * Handler signature for callbacks receiving the sender and project-data progress arguments.
 */
using System;

namespace TELBEZO.Revit.DashboardDAL
{
    public delegate void GetProjectDataProgressEventHandler(Object sender, GetProjectDataProgressEventArgs e);
}
