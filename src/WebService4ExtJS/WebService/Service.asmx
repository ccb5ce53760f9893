<%@ WebService Language="C#" CodeBehind="Service.asmx.cs" Class="WebService4ExtJS.Service" %>
