<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" omit-xml-declaration="yes" />
  <xsl:template match="/">
    <table border="1">
      <tr><th>Id</th><th>Imię</th><th>Nazwisko</th><th>E-mail</th></tr>
      <xsl:for-each select="//item">
        <tr>
          <td><xsl:value-of select="id" /></td>
          <td><xsl:value-of select="name" /></td>
          <td><xsl:value-of select="surname" /></td>
          <td><xsl:value-of select="email" /></td>
        </tr>
      </xsl:for-each>
    </table>
  </xsl:template>
</xsl:stylesheet>
