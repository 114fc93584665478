<%@ Page language="c#" Codebehind="DotNet11/ConvertPage.aspx.cs" AutoEventWireup="false" Inherits="DotNet11.ConvertPage" %>
<HTML>
	<HEAD>
		<title>ConvertPage</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			<asp:Label id="Label1" runat="server">ISCII Data</asp:Label>
			<TABLE>
				<TR>
					<TD><asp:Label id="Label2" runat="server">Name</asp:Label></TD>
					<TD><asp:TextBox id="TextBox1" runat="server"></asp:TextBox></TD>
				</TR>
				<TR>
					<TD><asp:Label id="Label3" runat="server">Address</asp:Label></TD>
					<TD><asp:TextBox id="TextBox2" runat="server"></asp:TextBox></TD>
				</TR>
				<TR>
					<TD><asp:Label id="Label4" runat="server">Taluka</asp:Label></TD>
					<TD><asp:TextBox id="TextBox3" runat="server"></asp:TextBox></TD>
				</TR>
			</TABLE>
			<asp:Button id="Button1" runat="server" Text="Convert To ISFOC"></asp:Button>
			<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="iPlDataEntry.aspx?kbdType=INSCRIPT&amp;Scripts=Devanagari">Data Entry</asp:HyperLink>
		</form>
	</body>
</HTML>
