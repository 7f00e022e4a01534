/*
 * Win32 calls behind an interface: device ID list sizing and retrieval, DLL loading, symbol lookup
 * and freeing, and DLL search-directory settings.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace CommonUtils.Win32Api
{
    public interface IWin32ApiWrapper
    {
        /// <summary>
        /// buffer is marshaled in and out so the native call fills the caller's array, sized from
        /// CM_Get_Device_ID_List_Size.
        /// </summary>
        int CM_Get_Device_ID_List(string pszFilter, [In, Out] char[] buffer, int bufferLen, uint ulFlags);
        int CM_Get_Device_ID_List_Size(ref int pulLen, string pszFilter, uint ulFlags);
        bool FreeLibrary(IntPtr hModule);
        IntPtr GetProcAddress(IntPtr hModule, string procName);
        IntPtr LoadLibrary(string moduleFilename);
        bool SetDefaultDllDirectories(uint directoryFlags);
        bool SetDllDirectory(string lpPathName);
    }
}
