Namespace Sample.Util
    Public Module Module1
    End Module
End Namespace
