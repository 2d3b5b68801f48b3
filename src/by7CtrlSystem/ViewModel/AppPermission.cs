/*
 * Asks the platform for camera or storage permission and turns the resulting status into a message
 * and a granted flag. Both methods follow the same steps and differ only in the permission they
 * name. Each first reads the current status, then always issues a request, and prefers the status
 * that the request returns.
 */
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Threading.Tasks;

namespace by7CtrlSystem.ViewModel
{
    class AppPermission
    {

        public AppPermission()
        {
        }

        /// <summary>
        /// Returns Item1 as a readable status message and Item2 as true only for Granted; for
        /// example, a Denied result gives ("Permission Denied", false).
        /// </summary>
        public async Task<Tuple<string, bool>> GetCameraAccess()
        {
            PermissionStatus permissionsStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);

            string retResponse = "";
            bool res = false;
            var response = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
            // If the response has no camera entry, the status read before the request is kept.
            if (response.ContainsKey(Permission.Camera))
                permissionsStatus = response[Permission.Camera];

            // The checks below are separate ifs, but each status matches at most one of them, so
            // exactly one message is set for these five statuses.
            if (permissionsStatus == PermissionStatus.Granted)
            {

                retResponse = "Permission Granted";
                res = true;
            }

            if (permissionsStatus == PermissionStatus.Denied)
            {
                retResponse = "Permission Denied";
            }

            if (permissionsStatus == PermissionStatus.Disabled)
            {
                retResponse = "Permission Disabled";
            }

            if (permissionsStatus == PermissionStatus.Restricted)
            {
                retResponse = "Permission Restricted";
            }

            if (permissionsStatus == PermissionStatus.Unknown)
            {
                retResponse = "Permission Unknown";
            }


            return Tuple.Create(retResponse, res);

        }

        /// <summary>
        /// Same contract as GetCameraAccess, applied to storage.
        /// </summary>
        public async Task<Tuple<string,bool>> GetStorageAccess()
        {
            PermissionStatus permissionsStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);

            string retResponse = "";
            bool res = false;
            var response = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage);
            // Falls back to the status read before the request when the response has no storage
            // entry.
            if (response.ContainsKey(Permission.Storage))
                permissionsStatus = response[Permission.Storage];

            if (permissionsStatus == PermissionStatus.Granted)
            {

                retResponse = "Permission Granted";
                res = true;
            }

            if (permissionsStatus == PermissionStatus.Denied)
            {
                retResponse = "Permission Denied";
            }

            if (permissionsStatus == PermissionStatus.Disabled)
            {
                retResponse = "Permission Disabled";
            }

            if (permissionsStatus == PermissionStatus.Restricted)
            {
                retResponse = "Permission Restricted";
            }

            if (permissionsStatus == PermissionStatus.Unknown)
            {
                retResponse = "Permission Unknown";
            }

            return Tuple.Create(retResponse,res);
        }

    }
}
