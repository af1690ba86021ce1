Imports System.Reflection

<Assembly: AssemblyTitle("Sample.Util")>
