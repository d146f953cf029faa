using System;
using System.Runtime.InteropServices;

namespace CppSpeechComp01_iop
{
    /// <summary>
    /// Source (event) interface of the speech coclass. Its IID is the one the event provider
    /// looks for; the component's event methods are not used by the program.
    /// </summary>
    [ComImport, Guid("B251624A-1910-4F4A-B9E0-578B42A8163A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(4096)]
    public interface _ISpeechClsEvents
    {
    }

    /// <summary>
    /// .NET event side of _ISpeechClsEvents.
    /// </summary>
    [ComVisible(false), TypeLibType(16), ComEventInterface(typeof(_ISpeechClsEvents), typeof(_ISpeechClsEvents_EventProvider))]
    public interface _ISpeechClsEvents_Event
    {
    }

    /// <summary>
    /// Coclass interface of the speech component: what `new CSpeechCls()` creates.
    /// </summary>
    [ComImport, Guid("DF064CB3-E3EB-4BB2-8E42-D81A9A7A0ECE"), CoClass(typeof(CSpeechClsClass))]
    public interface CSpeechCls : ISpeechCls, _ISpeechClsEvents_Event
    {
    }

    /// <summary>
    /// Source (event) interface of the media player coclass.
    /// </summary>
    [ComImport, Guid("F757D838-AF41-4571-AD9F-1250F7034EF1"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(4096)]
    public interface _IMCIClsEvents
    {
    }

    /// <summary>
    /// .NET event side of _IMCIClsEvents.
    /// </summary>
    [ComVisible(false), TypeLibType(16), ComEventInterface(typeof(_IMCIClsEvents), typeof(_IMCIClsEvents_EventProvider))]
    public interface _IMCIClsEvents_Event
    {
    }

    /// <summary>
    /// Coclass interface of the media player component.
    /// </summary>
    [ComImport, Guid("E4E3C162-353E-40B1-BD20-2641CFF070DA"), CoClass(typeof(CMCIClsClass))]
    public interface CMCICls : IMCICls, _IMCIClsEvents_Event
    {
    }
}
