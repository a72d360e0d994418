<%@ Control Language="C#" AutoEventWireup="true" Inherits="SharePointMultipleFileUploader.FileUploader.FileUploaderUserControl, SharePointMultipleFileUploader" %>
