<%@ Application Codebehind="Global.asax.cs" Inherits="IT_Project_2014.Global" Language="C#" %>
