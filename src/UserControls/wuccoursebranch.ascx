<%@ Control Language="C#" Inherits="ASP.wuccoursebranch_ascx" %>
