/*
 * Handler signature for callbacks receiving the sender and project-data completion arguments.
 */
using System;

namespace TELBEZO.Revit.DashboardDAL
{
    public delegate void GetProjectDataCompletedEventHandler(Object sender, GetProjectDataCompletedEventArgs e);
}
