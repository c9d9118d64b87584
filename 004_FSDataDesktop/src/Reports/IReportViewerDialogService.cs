/*
 * Contract for showing a report held in a memory stream, given an owner.
 */
using System;
using System.IO;

namespace FSDataDesktop.Reports
{
    public interface IReportViewerDialogService
    {
        void ShowReportViewerDialog(Object owner, MemoryStream ms);
    }
}
