<%@ Application Codebehind="DotNetSample11/Global.asax.cs" Inherits="DotNetSample11.Global" %>
